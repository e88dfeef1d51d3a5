/*
 * Checks three scene behaviours by building objects with the SceneTest helpers, advancing time
 * with Run and sending input with Press, then asserting on object activity, time scale, audio
 * volume and the player's quit flag.
 */
using UnityEngine;
using Xunit;

public class StoryTests : SceneTest {
	[Fact]
	public void TheWhiteFadeRisesWhileTheVoiceOverPlaysThenPart2TakesOver () {
		var harmony = Add<HarmonyScript> ();
		harmony.Harmony = harmony.gameObject;
		harmony.VoiceOver = Source (1f);
		harmony.VoiceOver.Play ();
		harmony.Part2 = Obj (false);
		harmony.FadeFromWhite = Obj ().transform;

		// At 0.5 s into a 1 s voice-over the fade's height must lie between 2.3 and 2.7. After 1.1
		// s in total, Part2 must be active and Harmony inactive.
		Run (0.5f);
		Assert.InRange (harmony.FadeFromWhite.position.y, 2.3f, 2.7f);
		Assert.False (harmony.Part2.activeSelf);
		Run (0.6f);
		Assert.True (harmony.Part2.activeSelf);
		Assert.False (harmony.Harmony.activeSelf);
	}

	[Fact]
	public void TheCreditsCountDownShowTheExtrasThenAnyKeyQuits () {
		var credits = Add<CreditsScreen> ();
		credits.ExtraCredits = Obj (false);
		credits.AnyKeyToExit = Obj (false);
		credits.Timer = 6f;

		// With Timer at 6, the extras are still hidden after 1.9 s and shown by 2.1 s. A key press
		// only quits once AnyKeyToExit shows, 4 s later.
		Run (1.9f);
		Assert.False (credits.ExtraCredits.activeSelf);
		Run (0.2f);
		Assert.True (credits.ExtraCredits.activeSelf);
		Press ("Jump");
		Assert.False (Player.HasQuit);
		Run (4f);
		Assert.True (credits.AnyKeyToExit.activeSelf);
		Press ("Jump");
		Assert.True (Player.HasQuit);
	}

	[Fact]
	public void PauseFreezesTimeAndSoundAndResumesOnlyWhatWasPlaying () {
		var pause = Add<PauseScript> ();
		pause.PauseMenu = Obj (false);
		var playing = Source (10f);
		playing.Play ();
		var pausedBefore = Source (10f);
		pausedBefore.Play ();
		pausedBefore.Pause ();
		var spinner = Add<Spinner> ();
		spinner.AddRotation = new Vector3 (0f, 0f, 90f);

		Run (0.1f);
		Press ("PauseButton");
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (0f, AudioListener.volume);
		Assert.True (pause.PauseMenu.activeSelf);
		Assert.False (playing.isPlaying);
		// While paused, the spinner's z angle must stay equal to two decimal places across a
		// further second.
		float angle = spinner.transform.eulerAngles.z;
		Run (1f);
		Assert.Equal (angle, spinner.transform.eulerAngles.z, 2);

		Press ("PauseButton");
		Assert.True (playing.isPlaying);
		// A source that was already paused before the menu opened must stay paused on resume.
		Assert.False (pausedBefore.isPlaying);
		Assert.False (pause.PauseMenu.activeSelf);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (1f, AudioListener.volume);

		// Button2 quits only while the menu is open.
		Press ("PauseButton");
		Press ("Button2");
		Assert.True (Player.HasQuit);
	}
}
