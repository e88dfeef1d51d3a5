/*
 * Drives a desk-selection menu. Horizontal input moves CurrentArrow through Arrows, and the camera
 * eases toward the selected arrow. Button1 starts a fade to black, and when the shared fader
 * reaches Phase 2 it opens Devices[CurrentArrow]. Input, the arrow-key hint and arrow meshes all
 * depend on FaderScript.Phase being 0, and LockMovement additionally blocks moving. Index 2 is
 * handled specially: it shows the fader's eye, fades BGMAudio out and calls
 * DialogueScript.BackFromMenu before this object disables itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainDeskMenu : MonoBehaviour
{
    public Transform CamTrans;
    public GameObject[] Arrows;
    public int CurrentArrow;
    public float ScrollSpeed;
    public GameObject[] Devices;
    public DialogueBuddy DialogueScript;
    public bool InputGot;
    public GameObject BGM;
    public bool[] DeviceTried;
    public bool LockMovement;
    public FaderOverarchingScript FaderScript;
    public bool LoadingFromEye;
    public bool OnAwake;
    public bool LoadRelock;
    public GameObject ArrowKeyDisplay;
    public AudioSource ConfirmAudio;
    public AudioClip[] SFX;
    public AudioSource BGMAudio;

	// Use this for initialization
	void Start ()
    {
	}
    private void Awake()
    {
        

    }

    // Update is called once per frame
    void Update ()
    {	if (OnAwake == true)
        {
            // OnAwake is set just before this object deactivates, so the first Update after it is
            // re-enabled restarts the fader from black.
            FaderScript.Phase = 0;
            FaderScript.HoldPhase = false;
            FaderScript.FadeFromBlack();
            LoadingFromEye = false;
            OnAwake = false;
        }

        // BGM is enabled again every frame while this menu runs, which undoes the switch-off made
        // when device 2 opens.
        BGM.SetActive(true);

        //FaderOverarching Stuff
        if (FaderScript.Phase == 0)
        {
            ArrowKeyDisplay.SetActive(true);

        }
        else
        {
            ArrowKeyDisplay.SetActive(false);
        }
        if (LockMovement == true)
        {
            ArrowKeyDisplay.SetActive(false);
        }

            if (FaderScript.Phase == 0 && LockMovement == false)
            {
                // InputGot gives one step per push. It resets only when the axis returns inside
                // the -0.5 to 0.5 dead zone, so holding right moves one arrow rather than one per
                // frame.
                if (Input.GetAxis("Horizontal") < 0.5f && Input.GetAxis("Horizontal") > -0.5f)
                {
                    InputGot = false;
                }

                if (InputGot == false)
                {

                    if (Input.GetAxis("Horizontal") > 0.5f)
                    {
                        // CurrentArrow stays within 0 to Arrows.Length-1. Pushing past either end
                        // still sets InputGot but plays no sound.
                        if (CurrentArrow < (Arrows.Length - 1))
                        {
                            CurrentArrow = CurrentArrow + 1;
                            ConfirmAudio.clip = SFX[0];
                            ConfirmAudio.Play();
                        }
                        InputGot = true;
                    }
                    if (Input.GetAxis("Horizontal") < -0.5f)
                    {
                        if (CurrentArrow > 0)
                        {
                            CurrentArrow = CurrentArrow - 1;
                            ConfirmAudio.clip = SFX[0];
                            ConfirmAudio.Play();
                        }
                        InputGot = true;
                    }
                }
            }        

        // Lerp by deltaTime*ScrollSpeed eases the camera toward a point one unit below the arrow.
        // For example, ScrollSpeed 5 at 60 fps closes about 8% of the remaining gap each frame.
        CamTrans.position = new Vector3(Mathf.Lerp(CamTrans.position.x, Arrows[CurrentArrow].transform.position.x, Time.deltaTime * ScrollSpeed), Mathf.Lerp(CamTrans.position.y, Arrows[CurrentArrow].transform.position.y - 1, Time.deltaTime * ScrollSpeed), CamTrans.position.z);

        for (int i = 0; i < Arrows.Length; i++)
        {
            if (FaderScript.Phase == 0)
            {
                Arrows[i].GetComponent<MeshRenderer>().enabled = true;
            }
            else
            {
                Arrows[i].GetComponent<MeshRenderer>().enabled = false;
            }
            // Only the selected arrow stays active, and its renderer is still hidden whenever
            // Phase is not 0.
            if (i != CurrentArrow)
            {
                Arrows[i].SetActive(false);
            }
            else
            {
                Arrows[i].SetActive(true);
            }
        }

        //FaderOverarching Stuff
        if (FaderScript.Phase == 0)
        {
            if (Input.GetButtonDown("Button1"))
            {
                ConfirmAudio.clip = SFX[1];
                ConfirmAudio.Play();

                // LoadingFromEye stays true until the fader reaches Phase 2, when the device
                // opens.
                LoadingFromEye = true;
                if (CurrentArrow == 2)
                {

                    FaderScript.ShowEye = true;
                }
                else
                {
                    FaderScript.ShowEye = false;
                }

                FaderScript.FadeToBlack();
            }
        }
        if (LoadingFromEye == true)
        {
            if (CurrentArrow == 2)
            {
                if (BGMAudio.volume > 0)
                {
                    // At 1.2 per second the volume falls from 1 to 0 in about 0.83 seconds. The
                    // else branch then pins it at 0.
                    BGMAudio.volume -= (Time.deltaTime * 1.2f);
                }
                else
                {
                    BGMAudio.volume = 0;
                }
            }
            if (FaderScript.Phase == 2)
            {
                Devices[CurrentArrow].SetActive(true);
                if (CurrentArrow == 2)
                {
                    BGM.SetActive(false);
                    DialogueScript.BackFromMenu();
                }

                OnAwake = true;

                gameObject.SetActive(false);
            }
        }
        else
        {
            // When no device is being opened, the music rises at the same rate and is held at 1.
            if (BGMAudio.volume < 1)
            {
                BGMAudio.volume += (Time.deltaTime * 1.2f);
            }
            else
            {
                BGMAudio.volume = 1;
            }
        }

    }

}
