/*
 * Shows a scrolling text screen that can be left for the desks once the player has scrolled near
 * its end. OnAwake is set back to true on exit, so each activation starts with a fade from black.
 * Past a y of 3.5 the back-out prompt appears and stays, and Button2 then swaps this screen for
 * MainDesks after a fade to black.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class C140Script : MonoBehaviour {
	public bool OnAwake = true;
	public GameObject MainDesks;
	public Transform TextRambles;
	public float ScrollSpeed;
	public GameObject BackOutDisplay;
	public bool BackOutBool;
	public MainDeskMenu MainDeskScript;
	public FaderOverarchingScript FaderScript;
	public bool LoadingToDesk;
	public AudioSource BackoutSound;
	
	// Use this for initialization
	void Start () {
		
	}

	void AllowBackOut () {
		BackOutDisplay.SetActive (true);

		if (!LoadingToDesk && Input.GetButtonDown("Button2")) {
			BackoutSound.Play ();
			// Phase is forced to 0 because FadeToBlack does nothing unless the fader is idle, and
			// LoadingToDesk keeps a second press from restarting the fade.
			FaderScript.Phase = 0;
			FaderScript.ShowEye = false;
			FaderScript.FadeToBlack ();
			LoadingToDesk = true;
		}

		if (LoadingToDesk) {
			if (FaderScript.Phase == 2) {
				if (!MainDeskScript.DeviceTried [4]) {
					MainDeskScript.LockMovement = true;
					MainDeskScript.DeviceTried [4] = true;
					MainDeskScript.CurrentArrow = 2;
				}
				OnAwake = true;
				MainDesks.SetActive (true);
				this.gameObject.SetActive (false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (OnAwake) {
			FaderScript.Phase = 0;
			FaderScript.HoldPhase = false;
			FaderScript.FadeFromBlack ();
			LoadingToDesk = false;
			OnAwake = false;
		}

		if (Input.GetAxis ("Vertical") > 0.5f) {
			if (TextRambles.position.y > -0.74f) {
				TextRambles.position = new Vector3 (TextRambles.position.x, TextRambles.position.y - Time.deltaTime * ScrollSpeed, TextRambles.position.z);
			}
		}

		if (Input.GetAxis ("Vertical") < -0.5f) {
			if (TextRambles.position.y < 3.7f) {
				TextRambles.position = new Vector3 (TextRambles.position.x, TextRambles.position.y + Time.deltaTime * ScrollSpeed, TextRambles.position.z);
			}

			if (TextRambles.position.y > 3.5f) {
				BackOutBool = true;
			}
		}

		if (BackOutBool) {
			AllowBackOut ();
		}
	}
}
