/*
 * Plays the ending as timed segments that share one Timer, which is never reset. Segment 0 runs
 * once: it swaps the shooter view for the goodbye view, starts the CutOut clip and destroys every
 * object tagged Enemy.
 */
using UnityEngine;

public class EndingManagerScript : MonoBehaviour {
	public GameObject GoodbyeHolder;
	public GameObject GoodbyeLoser;
	public GameObject ShmupHolder;
	public GameObject BackgroundHolder;
	public GameObject OneMoreFinal;
	public GameObject GrrMouthHolder;
	public AudioSource BGM;
	public AudioClip CutOut;
	public GameObject FadeReturns;

	public float Timer;
	public int Segment;

	public GameObject[] Enemies;

	public GameObject TheEnd;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		switch (Segment) {
		case 0:
			ShmupHolder.SetActive (false);
			BackgroundHolder.SetActive (false);
			GoodbyeHolder.SetActive (true);

			BGM.clip = CutOut;
			BGM.Play ();

			Enemies = GameObject.FindGameObjectsWithTag ("Enemy");
			for (int i = 0; i < Enemies.Length; i++) {
				Destroy (Enemies [i]);
			}

			Segment++;
			break;
		case 1:
			Timer += Time.deltaTime;
			if (Timer >= 2f) {
				Segment = 2;
			}
			break;
		case 2:
			GoodbyeLoser.SetActive (true);
			Timer += Time.deltaTime;
			if (Timer >= 7f) {
				Segment = 3;
			}
			// Timer is cumulative, so FadeReturns appears half a second into this segment and
			// segment 3 starts five seconds in; segment 3 then lasts until 20.5, about 13.5
			// seconds more.
			if (Timer >= 2.5f) {
				FadeReturns.SetActive (true);
			}
			break;
		case 3:
			GrrMouthHolder.SetActive (false);

			ShmupHolder.SetActive (true);
			GoodbyeHolder.SetActive (false);
			OneMoreFinal.SetActive (true);
			Timer += Time.deltaTime;
			if (Timer >= 20.5f) {
				Segment = 4;
			}
			break;
		case 4:
			TheEnd.SetActive (true);
			break;
		}
	}
}
