using UnityEngine;

public class CreditsScreen : MonoBehaviour {
	public GameObject ExtraCredits;
	public GameObject AnyKeyToExit;
	public float Timer;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// When Timer reaches 4 or less the extra credits appear; at 0 any key quits.
		if (Timer > 0f) {
			Timer -= Time.deltaTime;
		} else {
			AnyKeyToExit.SetActive (true);
			if (Input.anyKeyDown) {
				Application.Quit ();
			}
		}

		if (Timer <= 4f) {
			ExtraCredits.SetActive (true);
		}
	}
}
