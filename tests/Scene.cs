using System;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, builds the GameObjects it needs and wires their fields as the
/// inspector would, then runs the player loop at 60 frames a second.
/// </summary>
public abstract class SceneTest {
	protected const float Frame = 1f / 60f;

	protected SceneTest () {
		Player.Clear ();
	}

	protected static GameObject Obj (bool active = true) {
		var go = new GameObject ("obj");
		go.SetActive (active);
		return go;
	}

	protected static T Add<T> () where T : Component, new () => Obj ().AddComponent<T> ();

	protected static GameObject[] Objs (int count, bool active = true) {
		var objs = new GameObject[count];
		for (int i = 0; i < count; i++) objs [i] = Obj (active);
		return objs;
	}

	protected static void Run (float seconds) {
		for (int i = (int)Math.Round (seconds / Frame); i > 0; i--) Player.Step (Frame);
	}

	/// <summary>Presses a button for one frame.</summary>
	protected static void Press (string button) {
		Input.PressButton (button);
		Player.Step (Frame);
	}

	/// <summary>A frame that holds exactly one fixed step, for what FixedUpdate and contacts read.</summary>
	protected static void FixedFrame () => Player.Step (Player.FixedStep);

	/// <summary>Holds an axis for one frame, then lets go for one.</summary>
	protected static void Push (string axis, float value) {
		Input.SetAxis (axis, value);
		Player.Step (Frame);
		Input.SetAxis (axis, 0f);
		Player.Step (Frame);
	}

	protected static AudioClip Clip (float seconds) => AudioClip.Create ("clip", (int)(seconds * 1000), 1, 1000, false);

	protected static AudioSource Source (float seconds = 1f) {
		var source = Add<AudioSource> ();
		source.playOnAwake = false;
		source.clip = Clip (seconds);
		return source;
	}

	protected static Text Label () => Add<Text> ();

	/// <summary>The shared fader, with blank eye frames and backdrop.</summary>
	protected static FaderOverarchingScript Fader () {
		var fader = Add<FaderOverarchingScript> ();
		fader.ThisMaterial = new Material (Shader.Find ("Unlit/Transparent"));
		fader.BackDrop = new Texture2D (1, 1);
		fader.TexSwap = fader.gameObject.AddComponent<TextureSwapAnimatorNew> ();
		fader.TexSwap.ThisMaterial = fader.ThisMaterial;
		fader.TexSwap.frames = new[] { new Texture2D (1, 1), new Texture2D (1, 1) };
		return fader;
	}

	/// <summary>The desk menu with five arrows two units apart and five devices, the arrow on the eye.</summary>
	protected static MainDeskMenu Desk (FaderOverarchingScript fader) {
		var desk = Add<MainDeskMenu> ();
		desk.CamTrans = Obj ().transform;
		desk.Arrows = Objs (5);
		for (int i = 0; i < 5; i++) {
			desk.Arrows [i].AddComponent<MeshRenderer> ();
			desk.Arrows [i].transform.position = new Vector3 (2f * i, 0f, 0f);
		}
		desk.CurrentArrow = 2;
		desk.ScrollSpeed = 3f;
		desk.Devices = Objs (5, false);
		desk.BGM = Obj ();
		desk.DeviceTried = new bool[5];
		desk.FaderScript = fader;
		desk.ArrowKeyDisplay = Obj ();
		desk.ConfirmAudio = Source ();
		desk.SFX = new[] { Clip (0.1f), Clip (0.1f) };
		desk.BGMAudio = Source ();
		return desk;
	}
}
