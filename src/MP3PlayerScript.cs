/*
 * Controls a music-player screen. It plays thisAudio on start and scrolls Backgrounds left while
 * the track runs. After one second of silence, Button2 lets the player return to the desks through
 * the shared fader: the fader's Phase is reset and a fade to black begins. When the fader reaches
 * Phase 2, MainDesks is shown and this object disables itself. OnAwake makes the first Update
 * after re-enabling fade back in from black.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MP3PlayerScript : MonoBehaviour
{
    public AudioSource thisAudio;
    public GameObject MainDesks;
    public GameObject BackOutDisplay;
    public bool BackOutBool;
    public float Timer;
    public MainDeskMenu MainDeskScript;
    public FaderOverarchingScript FaderScript;
    public bool LoadingToDesk;
    public bool OnAwake = true;
    public Transform Backgrounds;
    public float BackgroundSpeed;
    public AudioSource BackoutSound;

	// Use this for initialization
	void Start ()
    {
        thisAudio.Play();
	}

    private void AllowBackOut()
    {
        BackOutDisplay.SetActive(true);
        // LoadingToDesk blocks a second Button2 press while the fade is already under way.
        if (LoadingToDesk == false)
        {
            if (Input.GetButtonDown("Button2"))
            {
                BackoutSound.Play();
                FaderScript.Phase = 0;
                FaderScript.ShowEye = false;
                FaderScript.FadeToBlack();
                LoadingToDesk = true;
            }
        }
        if (LoadingToDesk == true)
        {
            if (FaderScript.Phase == 2)
            {
                // Only on the first return, this marks device slot 0 as tried, locks desk movement
                // and points the desk arrow at index 2.
                if (MainDeskScript.DeviceTried[0] == false)
                {
                    MainDeskScript.LockMovement = true;
                    MainDeskScript.DeviceTried[0] = true;
                    MainDeskScript.CurrentArrow = 2;
                }

                OnAwake = true;
                MainDesks.SetActive(true);

                gameObject.SetActive(false);                
            }
        }

    }


    void Update ()
    {
        if (BackOutBool == true)
        {

        }
        else
        {
            Backgrounds.position = new Vector3(Backgrounds.position.x - (Time.deltaTime * BackgroundSpeed), Backgrounds.position.y, Backgrounds.position.z);
        }

        if (OnAwake == true)
        {
            FaderScript.Phase = 0;
            FaderScript.HoldPhase = false;
            FaderScript.FadeFromBlack();
            LoadingToDesk = false;
            OnAwake = false;
        }

        // Timer measures continuous silence: any frame with audio playing resets it to 0, so
        // BackOutBool turns true after one unbroken second without sound.
        if (thisAudio.isPlaying == false)
        {
            if (Timer >= 1f)
            {
                BackOutBool = true;
            }
            else
            {
                Timer += Time.deltaTime;
            }
        }
        else
        {
            Timer = 0f;
        }
        if (Timer >= 1f)
        {
            BackOutBool = true;
        }
        // This class never clears BackOutBool, so once the back-out prompt appears it stays
        // available.
        if (BackOutBool == true)
        {
            AllowBackOut();
        }
        else
        {
            Backgrounds.position = new Vector3(Backgrounds.position.x - (Time.deltaTime * BackgroundSpeed), Backgrounds.position.y, Backgrounds.position.z);
        }


    }
}
