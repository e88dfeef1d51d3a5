/*
 * Drives the explosion once DialogueBuddy enables it, as phases stepping on one shared Timer that
 * is never reset. Phase 0 starts the prelude clip, begins the backdrop fade-out and waits for the
 * eye animation to finish. Three seconds later the eye glitches through meshes while the big wings
 * and storm appear. At ten seconds Trauma replaces them, at sixteen the screen fades to white, and
 * then Intermission replaces Part1.
 */
using UnityEngine;

public class ExplodeSequence : MonoBehaviour {
	public float Timer;
	public int CurrentPhase = 0;

	public BackdropManager BackdropScript;

	public Animation EyeAnimation;
	public MeshFilter EyeFilter;
	public SkinnedMeshRenderer WingsFilter;
	public Mesh[] EyesGlitch;
	public GameObject WingsRegular;
	public GameObject WingsBig;
	public float WingsGrow = 0.005f;

	public Transform EyeTrans;

	public int GlitchCycle = 0;
	public float GlitchCycleTimer = 0f;

	public GameObject HellStorm;
	public GameObject Part1;
	public GameObject Intermission;

	public AudioSource OldAudio;

	public AudioSource HellStormAudio;
	public AudioClip HellStormPrelude;

	public GameObject Trauma;
	public AudioSource TraumaAudio;

	public GameObject FadeToWhite;
	public float FadeAlpha = 0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		switch (CurrentPhase) {
		case 0:
			OldAudio.clip = HellStormPrelude;
			OldAudio.Stop ();
			OldAudio.Play ();


			OldAudio.loop = false;

			BackdropScript.TotalFadeOut ();

			EyeAnimation.wrapMode = WrapMode.Once;

			if (!EyeAnimation.isPlaying) {
				CurrentPhase = 1;
			}
			break;
		case 1:
			Timer += Time.deltaTime;
			if (Timer > 3f) {
				CurrentPhase = 2;
			}
			break;
		case 2:
			EyeAnimation.enabled = false;

			GlitchCycleTimer += Time.deltaTime;
			// Advances the glitch frame every 0.04 seconds, wrapping to the start, and puts it on the eye.
			if (GlitchCycleTimer > 0.04f) {
				GlitchCycle++;
				if (GlitchCycle >= EyesGlitch.Length) {
					GlitchCycle = 0;
				}
				EyeFilter.mesh = EyesGlitch [GlitchCycle];
				GlitchCycleTimer = 0f;
			}

			//Wings Stuff
			if (WingsRegular.transform.localScale.x > 0f) {
				WingsRegular.transform.localScale = new Vector3 (WingsRegular.transform.localScale.x - Time.deltaTime * 5f, 
					WingsRegular.transform.localScale.y - Time.deltaTime * 5f, WingsRegular.transform.localScale.x - Time.deltaTime * 5f);
			}

			WingsBig.SetActive (true);
			HellStorm.SetActive (true);
			// Lerping by a fraction of the remaining gap each frame gives an ease-out: the wings
			// grow quickly from 0.005 and slow down as they near 0.5.
			WingsGrow = Mathf.Lerp (WingsGrow, 0.5f, Time.deltaTime * 0.2f);
			WingsBig.transform.localScale = new Vector3 (WingsGrow, WingsGrow, WingsGrow);

			Timer += Time.deltaTime;
			if (Timer > 10f) {
				CurrentPhase = 3;
			}
			break;
		case 3:
			WingsBig.SetActive (false);
			HellStorm.SetActive (false);

			EyeTrans.gameObject.SetActive (false);

			Trauma.SetActive (true);

			Timer += Time.deltaTime;
			if (Timer > 16f) {
				CurrentPhase = 4;
			}
			break;
		case 4:
			// Volume falls as the fade rises: it is 0.5 at alpha 0 and reaches zero at alpha 0.75,
			// about 3.75 seconds into the five-second fade at 0.2 per second.
			TraumaAudio.volume = 0.5f - FadeAlpha / 1.5f;

			if (FadeAlpha < 1f) {
				FadeAlpha += Time.deltaTime * 0.2f;
				FadeToWhite.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f, FadeAlpha);
			} else {
				FadeToWhite.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f, 1f);
				CurrentPhase = 5;
			}
			break;
		case 5:

			Intermission.SetActive (true);
			Part1.SetActive (false);
			break;
		}
	}
}
