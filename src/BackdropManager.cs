/*
 * Cycles backdrop objects behind a white overlay whose alpha it sets every frame. A backdrop holds
 * for about eight seconds while the overlay thins to 0.35, then the overlay rises past 1 and the
 * next backdrop, wrapping to the first, is swapped in under it. TotalFadeOut ends the cycle on an
 * opaque overlay with no backdrop shown.
 */
using UnityEngine;

public class BackdropManager : MonoBehaviour {
	public GameObject[] Backdrops;
	public int CurrentBackdrop = 0;

	public GameObject FaderObject;
	public float FadeTimer = 0f;
	public float FadeAlpha = 0f;

	public bool EndMe = false;
	public bool Pause = false;


	// Use this for initialization
	void Start () {

	}

	public void TotalFadeOut () {
		EndMe = true;
		FadeTimer = 8f;
	}
	
	// Update is called once per frame
	void Update () {
		if (!Pause) {
			FadeTimer += Time.deltaTime;

			if (FadeTimer < 8f && FadeAlpha > 0.35f) {
				FadeAlpha -= Time.deltaTime;
			}

			if (FadeTimer > 8f && FadeAlpha <= 1f) {
				FadeAlpha += Time.deltaTime;
			}

			if (FadeAlpha > 1f) {
				Backdrops [CurrentBackdrop].SetActive (false);
				if (!EndMe) {
					CurrentBackdrop++;
					if (CurrentBackdrop >= Backdrops.Length) {
						CurrentBackdrop = 0;
					}
					Backdrops [CurrentBackdrop].SetActive (true);
					FadeAlpha = 1f;
					FadeTimer = 0f;
				} else {
					Pause = true;
				}
			}
		}

		FaderObject.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f, FadeAlpha);
	}
}
