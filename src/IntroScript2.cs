/*
 * Hides the dialogue box and backdrop manager at start. After Timer passes 4 seconds, it shows
 * them again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroScript2 : MonoBehaviour
{
    public GameObject DialogueBox;
    public GameObject BackdropManager;
    public float Timer;
    // Use this for initialization
    void Start ()
    {
        DialogueBox.SetActive(false);
        BackdropManager.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Timer stops growing once it exceeds 4, so the else branch then runs on every later
        // frame.
        if (Timer <= 4f)
        {
            Timer += Time.deltaTime;
        }
        else
        {
            DialogueBox.SetActive(true);
            BackdropManager.SetActive(true);
        }
	}
}
