/*
 * Shows a sequence of CD images on a material, stepped left and right with the horizontal axis.
 * Reaching image 6 turns on the back-out. After that, Button2 fades to black, returns to the desk
 * and deactivates this object, and OnAwake makes the next activation fade back in.
 */
using UnityEngine;

public class TungstenTScript : MonoBehaviour
{
    public Material ThisMaterial;
    public int CurrentImage;
    public Texture2D[] CDImages;
    public GameObject MainDesks;
    /// <summary>
    /// Latches a step until the stick returns inside the -0.5 to 0.5 dead zone, so one push moves
    /// exactly one image.
    /// </summary>
    public bool InputGot;
    public GameObject BackOutDisplay;
    public bool BackOutBool;
    public MainDeskMenu MainDeskScript;
    public FaderOverarchingScript FaderScript;
    public bool LoadingToDesk;
    public AudioSource BackoutSound;
    public bool OnAwake = true;

    // Start is called before the first frame update
    void Start()
    {

    }

    void AllowBackOut()
    {
        BackOutDisplay.SetActive(true);
        if (!LoadingToDesk)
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
        if (LoadingToDesk)
        {
            if (FaderScript.Phase == 2)
            {
                // Only the first back-out from this device locks desk movement and points the
                // arrow at 2; DeviceTried[3] records that it has happened.
                if(!MainDeskScript.DeviceTried[3])
                {
                    MainDeskScript.LockMovement = true;
                    MainDeskScript.DeviceTried[3] = true;
                    MainDeskScript.CurrentArrow = 2;
                }
                OnAwake = true;
                MainDesks.SetActive(true);
                this.gameObject.SetActive(false);
            }
        }


    }

    // Update is called once per frame
    void Update()
    {
        if (OnAwake)
        {
            FaderScript.Phase = 0;
            FaderScript.HoldPhase = false;
            FaderScript.FadeFromBlack();
            LoadingToDesk = false;
            OnAwake = false;
        }
        // The texture is set before input is read, so a step shows on the next frame.
        ThisMaterial.mainTexture = CDImages[CurrentImage];
        if (Input.GetAxis("Horizontal") < 0.5f && Input.GetAxis("Horizontal") > -0.5f)
        {
            InputGot = false;
        }
        if (!InputGot)
        { 
            if (Input.GetAxis("Horizontal") > 0.5f)
            {
               // Stepping is clamped at both ends, and a push at either end still sets InputGot.
               if(CurrentImage < (CDImages.Length - 1))
                {
                    CurrentImage++;
                }
                InputGot = true;
            }
            if (Input.GetAxis("Horizontal") < -0.5f)
            {
                if (CurrentImage > 0)
                {
                    CurrentImage--;
                }
                InputGot = true;
            }
        }

        // This script never clears BackOutBool, so once image 6 has been reached the back-out
        // stays available, including after later returns.
        if(CurrentImage == 6)
        {
            BackOutBool = true;
        }

        if(BackOutBool)
        {
           AllowBackOut();
        }
    }
}
