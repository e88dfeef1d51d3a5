/*
 * Runs a timed intro. On start it asks the shared fader to fade in from black, then slides Fader1
 * right and Fader2 left at Speed units per second. After 16 seconds it hides both faders, shows
 * Part1 and deactivates thisObj.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroScript : MonoBehaviour
{
    public AudioSource IntroAudio1;
    public GameObject Part1;
    public GameObject thisObj;
    public GameObject Fader1;
    public GameObject Fader2;
    public float Speed;
    public float Timer;
    public FaderOverarchingScript FaderScript;

    // Use this for initialization
    void Start ()
    {

        FaderScript.FadeFromBlack();
	}
	
	// Update is called once per frame
	void Update ()
    {
        Timer += Time.deltaTime;

        // Movement is scaled by deltaTime, so with Speed 2 each fader travels 2 units per second
        // in opposite directions, whatever the frame rate.
        Fader1.transform.position = new Vector3(Fader1.transform.position.x + (Speed * Time.deltaTime), Fader1.transform.position.y, Fader1.transform.position.z);
        Fader2.transform.position = new Vector3(Fader2.transform.position.x - (Speed * Time.deltaTime), Fader2.transform.position.y, Fader2.transform.position.z);

        // Timer is never reset. If thisObj is the object carrying this script, deactivating it
        // ends further Updates.
        if(Timer >= 16)
        {
            Fader1.SetActive(false);
            Fader2.SetActive(false);
            Part1.SetActive(true);
            thisObj.SetActive(false);
        }
    }

}
