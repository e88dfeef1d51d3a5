// Stand-in for Unity's engine: audio clips and sources that keep time in real seconds. No sound is
// made; a clip is only a length.
namespace UnityEngine {
	public sealed class AudioClip : Object {
		public float length { get; private set; }

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	public sealed class AudioSource : Behaviour {
		float vol = 1f, time;
		bool playing, paused;
		public AudioClip clip { get; set; }
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float volume { get => vol; set => vol = Mathf.Clamp01 (value); }
		public bool isPlaying => playing && !paused;

		public void Play () {
			playing = clip != null;
			paused = false;
			time = 0f;
		}

		public void Stop () {
			playing = paused = false;
			time = 0f;
		}

		public void Pause () => paused = playing;
		public void UnPause () => paused = false;

		/// <summary>
		/// Time runs at real seconds whatever pitch is, unlike Unity, where pitch scales the
		/// playback speed and so how soon a clip ends.
		/// </summary>
		internal void Advance (float seconds) {
			if (!isPlaying) return;
			time += seconds;
			if (time < clip.length) return;
			if (loop && clip.length > 0f) time %= clip.length;
			else Stop ();
		}
	}

	public static class AudioListener {
		public static float volume { get; set; } = 1f;
	}
}
