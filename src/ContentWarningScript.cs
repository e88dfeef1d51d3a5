/*
 * Runs the content warning as a small phase machine: fade in from black, wait four seconds, then
 * offer options until Button1 fades to black and hands over to GameIntro. Button2 toggles the
 * three subtitle objects and the label text together.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContentWarningScript : MonoBehaviour {
	public int Phase;
	public float Timer;
	public FaderOverarchingScript FaderScript;
	public GameObject OptionsText;
	public GameObject GameIntro;
	public GameObject CWObject;
	public bool SubtitlesActive;
	public Text SubtitlesOptions;
	public GameObject[] Subtitles;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		switch (Phase) {
		case 0:
			FaderScript.Phase = 0;
			FaderScript.ShowEye = false;
			FaderScript.FadeFromBlack ();
			Phase = 1;
			break;
		case 1:
			Timer += Time.deltaTime;
			if (Timer >= 4f) {
				Phase = 2;
			}
			break;
		case 2:
			OptionsText.SetActive (true);
			if (Input.GetButtonDown ("Button1")) {
				FaderScript.Phase = 0;
				FaderScript.HoldPhase = false;
				FaderScript.ShowEye = false;
				FaderScript.FadeToBlack ();
				Phase = 3;
			}
			if (Input.GetButtonDown ("Button2")) {
				SubtitlesActive = !SubtitlesActive;
				if (SubtitlesActive) {
					SubtitlesOptions.text = "Press X - Subtitles ON";
				} else {
					SubtitlesOptions.text = "Press X - Subtitles OFF";
				}
				Subtitles [0].SetActive (SubtitlesActive);
				Subtitles [1].SetActive (SubtitlesActive);
				Subtitles [2].SetActive (SubtitlesActive);
			}
			break;
		case 3:
			// The fader reads 2 when its fade ends and goes back to 0 a couple of frames later, so
			// this waits for the whole fade before swapping objects.
			if (FaderScript.Phase == 0) {
				GameIntro.SetActive (true);
				CWObject.SetActive (false);
			}
			break;
		}
	}
}
