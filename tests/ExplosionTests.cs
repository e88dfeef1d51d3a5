/*
 * Runs the explosion sequence on a rig of backdrop, eye animation, meshes, audio and scene parts.
 * The checks follow its order: a prelude that waits for the eye animation to stop, a glitch storm,
 * trauma with a fade to white, and the intermission replacing Part1.
 */
using UnityEngine;
using Xunit;

public class ExplosionTests : SceneTest {
	[Fact]
	public void PreludeUntilTheEyeStopsThenGlitchStormTraumaWhiteAndTheIntermission () {
		var boom = Add<ExplodeSequence> ();
		boom.enabled = false;
		boom.BackdropScript = Add<BackdropManager> ();
		boom.BackdropScript.Backdrops = Objs (2);
		boom.BackdropScript.FaderObject = Add<MeshRenderer> ().gameObject;
		boom.EyeAnimation = Add<Animation> ();
		// The animation is left playing so the sequence stays in its prelude until the animation
		// is stopped below.
		boom.EyeAnimation.Play ();
		boom.EyeFilter = boom.EyeAnimation.gameObject.AddComponent<MeshFilter> ();
		boom.EyeTrans = boom.EyeFilter.transform;
		boom.EyesGlitch = new[] { new Mesh (), new Mesh (), new Mesh () };
		boom.WingsRegular = Obj ();
		boom.WingsBig = Obj (false);
		boom.HellStorm = Obj (false);
		boom.Part1 = Obj ();
		boom.Intermission = Obj (false);
		boom.OldAudio = Source ();
		// A thirty-second clip keeps the prelude playing through the checks.
		boom.HellStormPrelude = Clip (30f);
		boom.Trauma = Obj (false);
		boom.TraumaAudio = Source ();
		boom.FadeToWhite = Add<MeshRenderer> ().gameObject;

		// While disabled, the sequence starts no audio.
		Run (0.5f);
		Assert.False (boom.OldAudio.isPlaying);
		boom.enabled = true;
		Run (0.5f);
		Assert.Same (boom.HellStormPrelude, boom.OldAudio.clip);
		Assert.True (boom.OldAudio.isPlaying);
		Assert.True (boom.BackdropScript.EndMe);
		Assert.Equal (0, boom.CurrentPhase);

		// The big wings and the storm appear between 2.9 and 3.1 seconds after the animation
		// stops.
		boom.EyeAnimation.Stop ();
		Run (2.9f);
		Assert.False (boom.WingsBig.activeSelf);
		Run (0.2f);
		Assert.True (boom.WingsBig.activeSelf);
		Assert.True (boom.HellStorm.activeSelf);
		var meshes = new System.Collections.Generic.HashSet<Mesh> ();
		// Over twelve frames the eye mesh takes on all three glitch meshes and no other.
		for (int i = 0; i < 12; i++) {
			Run (Frame);
			meshes.Add (boom.EyeFilter.mesh);
		}
		Assert.True (meshes.SetEquals (boom.EyesGlitch));

		// Seven seconds later trauma shows and the eye and storm hide. Six more seconds start the
		// white fade, and five more bring the intermission and mute the trauma audio.
		Run (7f);
		Assert.True (boom.Trauma.activeSelf);
		Assert.False (boom.EyeTrans.gameObject.activeSelf);
		Assert.False (boom.HellStorm.activeSelf);
		Run (6f);
		Assert.InRange (boom.FadeToWhite.GetComponent<Renderer> ().material.color.a, 0.02f, 0.1f);
		Assert.False (boom.Intermission.activeSelf);
		Run (5f);
		Assert.True (boom.Intermission.activeSelf);
		Assert.False (boom.Part1.activeSelf);
		Assert.Equal (0f, boom.TraumaAudio.volume);
	}
}
