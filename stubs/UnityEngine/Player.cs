// Stand-in for Unity's engine: the player loop that a host drives frame by frame, with Time, Input and
// Application. Not Unity's own API: Player, Input.SetAxis and Input.PressButton are the host side.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Player {
		public const float FixedStep = 0.02f;
		internal static readonly List<GameObject> destroyed = new List<GameObject> ();
		static readonly HashSet<Behaviour> awoken = new HashSet<Behaviour> (), started = new HashSet<Behaviour> (), live = new HashSet<Behaviour> ();
		static double fixedTime;

		public static bool HasQuit { get; internal set; }

		/// <summary>Drops every object and puts time, input, audio and the quit flag back as at launch.</summary>
		public static void Clear () {
			GameObject.scene.Clear ();
			destroyed.Clear ();
			awoken.Clear ();
			started.Clear ();
			live.Clear ();
			Physics2D.touching.Clear ();
			fixedTime = 0;
			HasQuit = false;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			Input.axes.Clear ();
			Input.pressed.Clear ();
			Input.down.Clear ();
			RenderTexture.free.Clear ();
			RenderTexture.active = null;
		}

		/// <summary>Takes a GameObject out of the scene, as a prefab asset that Instantiate copies.</summary>
		public static void Prefab (GameObject go) {
			GameObject.scene.Remove (go);
			foreach (Transform child in go.transform) Prefab (child.gameObject);
		}

		/// <summary>Runs one frame that lasts the given real seconds.</summary>
		public static void Step (float seconds) {
			if (HasQuit) return;
			Input.down.UnionWith (Input.pressed);
			Input.pressed.Clear ();

			var behaviours = new List<Behaviour> ();
			foreach (var go in GameObject.scene.ToArray ())
				foreach (var c in go.components)
					if (c is Behaviour b) behaviours.Add (b);

			foreach (var b in behaviours) {
				if (b.gameObject.activeInHierarchy && awoken.Add (b)) Call (b, "Awake");
				bool isLive = b.isLive;
				if (isLive != live.Contains (b) && b is AudioSource source) {
					if (!isLive) source.Stop ();
					else if (source.playOnAwake) source.Play ();
				}
				if (isLive) live.Add (b); else live.Remove (b);
			}
			foreach (var b in behaviours)
				if (b.isLive && started.Add (b)) Call (b, "Start");

			fixedTime += seconds * Time.timeScale;
			for (; fixedTime >= FixedStep - 1e-6; fixedTime -= FixedStep) {
				Time.deltaTime = FixedStep;
				Each (behaviours, "FixedUpdate");
				Physics2D.Step (behaviours);
			}

			Time.deltaTime = seconds * Time.timeScale;
			Each (behaviours, "Update");

			foreach (var b in behaviours)
				if (b is Camera cam && cam.isLive)
					Send (cam.gameObject, "OnRenderImage", new RenderTexture (cam.pixelWidth, cam.pixelHeight, 24), new RenderTexture (cam.pixelWidth, cam.pixelHeight, 24));

			foreach (var b in behaviours)
				if (b is AudioSource source) source.Advance (seconds);

			foreach (var go in destroyed) {
				Prefab (go);
				go.transform.SetParent (null, true);
			}
			destroyed.Clear ();
			Input.down.Clear ();
		}

		/// <summary>Calls a message on each behaviour that is live and started, as Unity does.</summary>
		static void Each (List<Behaviour> behaviours, string message, params object[] args) {
			foreach (var b in behaviours)
				if (b.isLive && started.Contains (b)) Call (b, message, args);
		}

		/// <summary>Calls a message on the scripts of one object.</summary>
		internal static void Send (GameObject go, string message, params object[] args) =>
			Each (go.components.FindAll (c => c is MonoBehaviour).ConvertAll (c => (Behaviour)c), message, args);

		static void Call (Behaviour b, string message, params object[] args) {
			var m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || !(b is MonoBehaviour)) return;
			try {
				m.Invoke (b, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				// Like Unity's console: the error is logged and the other scripts go on.
				Console.Error.WriteLine (b.GetType ().Name + "." + message + ": " + e.InnerException);
			}
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Input {
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static readonly HashSet<string> pressed = new HashSet<string> (), down = new HashSet<string> ();

		/// <summary>Host side: holds an axis at a value until it is set again.</summary>
		public static void SetAxis (string name, float value) => axes [name] = value;

		/// <summary>Host side: the button is down during the next frame.</summary>
		public static void PressButton (string name) => pressed.Add (name);

		public static float GetAxis (string name) => axes.TryGetValue (name, out var v) ? v : 0f;
		public static bool GetButtonDown (string name) => down.Contains (name);
		public static bool anyKeyDown => down.Count > 0;
	}

	public static class Application {
		public static void Quit () => Player.HasQuit = true;
	}
}
