/*
 * Fades a full-screen material's alpha between clear and opaque at one unit per second, with Phase
 * tracking the progress. FadeToBlack and FadeFromBlack only start while Phase is 0, which is why
 * callers often set Phase to 0 first. ShowEye picks between the animated texture swapper and the
 * fixed BackDrop texture.
 */
using UnityEngine;

public class FaderOverarchingScript : MonoBehaviour {
	public float Alpha = 0f;
	public Material ThisMaterial;

	public int Mode = 0; //0: to black, 1: from black
	public int Phase = 0; //0: waiting, 1: fading, 2: faded
	public bool HoldPhase = false;
	public bool ShowEye;
	public TextureSwapAnimatorNew TexSwap;
	public Texture2D BackDrop;

	// Use this for initialization
	void Start () {
	
	}

	public void FadeToBlack () {
		if (Phase == 0) {
			Mode = 0;
			Alpha = 0f;
			Phase = 1;

			if (ShowEye) {
				TexSwap.enabled = true;
			} else {
				TexSwap.enabled = false;
				ThisMaterial.mainTexture = BackDrop;
			}
		}
	}

	public void FadeFromBlack () {
		if (Phase == 0) {
			Mode = 1;
			Alpha = 1f;
			Phase = 1;
			if (ShowEye) {
				TexSwap.enabled = true;
			} else {
				TexSwap.enabled = false;
				ThisMaterial.mainTexture = BackDrop;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// After a fade ends, Phase stays 2 for one frame, which sets HoldPhase, and returns to 0
		// on the next frame, giving polling scripts a short window to see 2.
		if (HoldPhase) {
			HoldPhase = false;
			Phase = 0;
		}

		if (Phase == 2) {
			HoldPhase = true;
		}

		if (Phase == 1) {
			switch (Mode) {
			case 0:
				Alpha += Time.deltaTime;
				if (Alpha >= 1f) {
					Alpha = 1f;
					Phase = 2;
				}
				ThisMaterial.color = new Color (ThisMaterial.color.r, ThisMaterial.color.g, ThisMaterial.color.b, Alpha);
				break;
			case 1:
				Alpha -= Time.deltaTime;
				if (Alpha <= 0f) {
					Alpha = 0f;
					Phase = 2;
				}
				ThisMaterial.color = new Color (ThisMaterial.color.r, ThisMaterial.color.g, ThisMaterial.color.b, Alpha);
				break;
			}
		}
	}
}
