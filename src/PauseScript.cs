/*
 * Toggles pause on PauseButton. Pausing gathers every AudioSource in the scene, records which ones
 * were playing and pauses them; unpausing resumes only those recorded ones. Each frame, PauseMenu,
 * AudioListener volume and Time.timeScale follow the Paused flag, and Button2 quits the
 * application while paused.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour
{
    public GameObject PauseMenu;
    public bool Paused;
    public GameObject[] GameElements;
    public bool[] WereActive;
    public bool[] SoundsWereActive;
    public AudioSource[] sources;

    // Use this for initialization
    void Start ()
    {

    }

    // Update is called once per frame
    void Update ()
    {
        if (Input.GetButtonDown("PauseButton"))
        {
            Paused = !Paused;
            // Unpausing runs before any new capture, so it uses the sources and flags recorded at
            // the previous pause.
            if (Paused == false)
            {
                for (int i = 0; i < sources.Length; i++)
                {
                    if (SoundsWereActive[i] == true)
                    {
                        sources[i].UnPause();
                    }
                }
            }

            if (Paused == true)
            {
                sources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

                // The flag array only ever grows, so it is always at least as long as sources.
                // Extra entries past sources.Length are ignored.
                if (SoundsWereActive == null || SoundsWereActive.Length < sources.Length)
                {
                    SoundsWereActive = new bool[sources.Length];
                }

                for (int i = 0; i < sources.Length; i++)
                {
                    SoundsWereActive[i] = sources[i].isPlaying;
                    if (sources[i].isPlaying)
                    {
                        sources[i].Pause();
                    }
                }

            }
        }
        if (Paused == false)
        {
            PauseMenu.SetActive(false);
            AudioListener.volume = 1;
            Time.timeScale = 1;
           

        }
        if (Paused == true)
        {
            PauseMenu.SetActive(true);
            if (Input.GetButtonDown("Button2"))
            {
                Application.Quit();
            }
            AudioListener.volume = 0;
            // With timeScale at 0, Update and GetButtonDown still run, so pressing PauseButton
            // again can still resume.
            Time.timeScale = 0;

        }
    }
}
