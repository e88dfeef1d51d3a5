/*
 * Runs a timed round. It fades in, enables the playfield while time remains, respawns the three
 * hearts once all have stopped, draws a decimal score with carries and blinks the score in the
 * last ten seconds. When time runs out it hides the playfield and waits for Button2 to fade back
 * to the desk. OnAwake makes the first Update after a start or a return redo the fade-in and
 * restart the round time, and AllowBackOut sets it again just before this scene is switched off.
 */
using UnityEngine;

public class Skye_GameMaster : MonoBehaviour
{
    public float Timer = 60.0f;
    public Skye_HeartsScript Heart1Script;
    public Skye_HeartsScript Heart2Script;
    public Skye_HeartsScript Heart3Script;
    public GameObject ScoreGroup;
    /// <summary>
    /// Holds one decimal digit per element, lowest digit first. Hearts add 5 to element 0, and
    /// Update carries overflow into the next element.
    /// </summary>
    public int[] ScoreSegment;
    public SpriteRenderer[] ScoreDigits;
    public Sprite[] ScoreGFX;
    public GameObject A2600;
    public GameObject MainDesks;
    public GameObject FullGame;
    public MainDeskMenu MainDeskScript;
    public GameObject BackOutDisplay;
    public bool BackOutBool;
    public FaderOverarchingScript FaderScript;
    public bool LoadingToDesk;
    public AudioSource BackoutSound;
    public bool OnAwake = true;
    /// <summary>
    /// Holds the round length, copied from Timer in Start, so every restart reuses the starting
    /// value even though Timer counts down.
    /// </summary>
    float RoundTime;

    // Start is called before the first frame update
    void Start()
    {
        RoundTime = Timer;
    }

    void AllowBackOut()
    {
        BackOutDisplay.SetActive(true);
        if (!LoadingToDesk)
        {
            if(Input.GetButtonDown("Button2"))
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
            // The swap to the desk waits until the fader reports Phase 2 again after FadeToBlack.
            if (FaderScript.Phase == 2)
            {
                // Only the first back-out from this device locks desk movement and sets the arrow;
                // DeviceTried[1] records that it has happened.
                if(!MainDeskScript.DeviceTried[1])
                {
                    MainDeskScript.LockMovement = true;
                    MainDeskScript.DeviceTried[1] = true;
                    MainDeskScript.CurrentArrow = 2;
                }
                
                OnAwake = true;
                MainDesks.SetActive(true);
                A2600.SetActive(false);
            }
        }


    }

    // Update is called once per frame
    void Update()
    {
        // Runs on the first frame and after every return from the desk. It starts the fade from
        // black, restarts the round's time and clears the back-out latch.
        if (OnAwake)
        {
            Timer = RoundTime;
            FaderScript.Phase = 0;
            FaderScript.HoldPhase = false;
            FaderScript.FadeFromBlack();
            LoadingToDesk = false;
            OnAwake = false;
        }
        // The playfield is enabled only once the fader has reached Phase 2 and time is left.
        if (FaderScript.Phase == 2)
        {
            if (Timer > 0)
            {
                FullGame.SetActive(true);
            }   
        }
        Timer -= Time.deltaTime;
        // Respawning waits for all three hearts, so collected hearts stay out until the last one
        // is taken.
        if (!Heart1Script.Moving && !Heart2Script.Moving && !Heart3Script.Moving)
        {
            Heart1Script.ReMove();
            Heart2Script.ReMove();
            Heart3Script.ReMove();
        }

        for(int i = 0; i < ScoreDigits.Length; i++)
        {
            // The carry runs from index 0 upward in one pass, so the next digit sees a carry in
            // the same frame. For example, digit 0 at 12 becomes 2 and digit 1 gains one. Index 5
            // drops its carry.
            if (ScoreSegment[i] >= 10)
            {
                ScoreSegment[i] -= 10;
                if (i != 5)
                {
                    ScoreSegment[i + 1]++;
                }
                
            }
            // ScoreGFX needs one sprite for each digit value from 0 to 9.
            ScoreDigits[i].sprite = ScoreGFX[ScoreSegment[i]];
        }

        // In the last 10 s the score blinks. It is hidden for 0.5 s at a time, shown for 2.5 s the
        // first time and 1.5 s after that, and ends with 0.5 s shown before zero.
        if (Timer < 10)
        {
            if (Timer > 9.5f && Timer <= 10.0f)
            {
                ScoreGroup.SetActive(false);
            }
            if (Timer > 7.0f && Timer <= 9.5f)
            {
                ScoreGroup.SetActive(true);
            }
            if (Timer > 6.5f && Timer <= 7.0f)
            {
                ScoreGroup.SetActive(false);
            }
            if (Timer > 5.0f && Timer <= 6.5f)
            {
                ScoreGroup.SetActive(true);
            }
            if (Timer > 4.5f && Timer <= 5.0f)
            {
                ScoreGroup.SetActive(false);
            }
            if (Timer > 3.0f && Timer <= 4.5f)
            {
                ScoreGroup.SetActive(true);
            }
            if (Timer > 2.5f && Timer <= 3.0f)
            {
                ScoreGroup.SetActive(false);
            }
            if (Timer > 1.0f && Timer <= 2.5f)
            {
                ScoreGroup.SetActive(true);
            }
            if (Timer > 0.5f && Timer <= 1.0f)
            {
                ScoreGroup.SetActive(false);
            }
            if (Timer >= 0 && Timer <= 0.5f)
            {
                ScoreGroup.SetActive(true);
            }
        }
        // Timer keeps falling below zero, so this branch runs every frame after the round until
        // the back-out completes.
        if(Timer <= 0)
        {
            FullGame.SetActive(false);
            AllowBackOut();
        }
    }
}
