/*
 * Checks the opening chain. The intro fades in, slides its faders apart and hands over to Part1 at
 * 16 seconds. A four-second hold comes before the dialogue box and backdrop appear. The sound test
 * plays from DebugButton and is left with Button1, and subtitles are timed from counts written in
 * their text.
 */
using UnityEngine;
using Xunit;

public class OpeningTests : SceneTest {
	[Fact]
	public void TheIntroFadesInSlidesItsFadersApartAndHandsOverToPart1After16Seconds () {
		var intro = Add<IntroScript> ();
		intro.thisObj = intro.gameObject;
		intro.FaderScript = Fader ();
		intro.Fader1 = Obj ();
		intro.Fader2 = Obj ();
		intro.Part1 = Obj (false);
		intro.Speed = 2f;

		// After one second the fader is in mode 1 near zero alpha, and each fader object has slid
		// two units at Speed 2, in opposite directions.
		Run (1f);
		Assert.Equal (1, intro.FaderScript.Mode);
		Assert.InRange (intro.FaderScript.Alpha, 0f, 0.05f);
		Assert.InRange (intro.Fader1.transform.position.x, 1.9f, 2.1f);
		Assert.InRange (intro.Fader2.transform.position.x, -2.1f, -1.9f);
		Run (14.9f);
		Assert.False (intro.Part1.activeSelf);
		Run (0.2f);
		Assert.True (intro.Part1.activeSelf);
		Assert.False (intro.thisObj.activeSelf);
		Assert.False (intro.Fader1.activeSelf);
	}

	[Fact]
	public void TheDialogueBoxAndBackdropStayHiddenForFourSeconds () {
		var hold = Add<IntroScript2> ();
		hold.DialogueBox = Obj ();
		hold.BackdropManager = Obj ();
		Run (3.9f);
		Assert.False (hold.DialogueBox.activeSelf);
		Assert.False (hold.BackdropManager.activeSelf);
		Run (0.2f);
		Assert.True (hold.DialogueBox.activeSelf);
		Assert.True (hold.BackdropManager.activeSelf);
	}

	[Fact]
	public void TheSoundTestPlaysItsClipOnceWithTheGraphicAndButton1GoesToTheIntro () {
		var test = Add<SoundTest> ();
		test.ParentObj = test.gameObject;
		test.SoundGFX = Obj (false);
		test.SoundSource = Source (1f);
		test.Intro = Obj (false);

		Run (0.1f);
		Assert.False (test.SoundGFX.activeSelf);
		Press ("DebugButton");
		Assert.True (test.SoundSource.isPlaying);
		Assert.True (test.SoundGFX.activeSelf);
		Run (0.5f);
		// A second press half a second in does not restart the clip: it stops about one second
		// after the first press, together with its graphic.
		Press ("DebugButton");
		Run (0.5f);
		Assert.False (test.SoundSource.isPlaying);
		Assert.False (test.SoundGFX.activeSelf);

		Press ("Button1");
		Assert.False (test.ParentObj.activeSelf);
		Assert.True (test.Intro.activeSelf);
	}

	[Fact]
	public void EachSubtitleLineShowsForItsCountOverSixtySecondsThenTheSubtitlesHide () {
		var subtitles = Add<Subtitles> ();
		// Each line starts with a four-digit count in sixtieths of a second, so 0060 shows for one
		// second and 0030 for half a second.
		subtitles.SubtitleFile = new TextAsset ("0060 First line\n0030 Second line\n");
		subtitles.SplitSectionTimes = new float[2];
		subtitles.SubtitleDisplay = Label ();

		// The first line shows until 1 second and the second until 1.5 seconds; then the subtitle
		// object turns off.
		Run (0.9f);
		Assert.Equal ("First line", subtitles.SubtitleDisplay.text);
		Run (0.2f);
		Assert.Equal ("Second line", subtitles.SubtitleDisplay.text);
		Run (0.3f);
		Assert.True (subtitles.gameObject.activeSelf);
		Run (0.2f);
		Assert.False (subtitles.gameObject.activeSelf);
	}
}
