/*
 * Wires a content warning to a fader, hidden options, a hidden intro, a label and three hidden
 * subtitle objects, then checks by elapsed time the options reveal, the subtitle toggle and the
 * hand-over to the intro.
 */
using UnityEngine;
using Xunit;

public class ContentWarningTests : SceneTest {
	[Fact]
	public void OptionsShowAfterFourSecondsThenSubtitlesToggleAndTheWarningFadesIntoTheIntro () {
		var warning = Add<ContentWarningScript> ();
		warning.CWObject = warning.gameObject;
		warning.FaderScript = Fader ();
		warning.OptionsText = Obj (false);
		warning.GameIntro = Obj (false);
		warning.SubtitlesOptions = Label ();
		warning.Subtitles = Objs (3, false);

		Run (1.1f);
		Assert.Equal (0f, warning.FaderScript.ThisMaterial.color.a);
		Run (2.8f);
		Assert.False (warning.OptionsText.activeSelf);
		Run (0.2f);
		Assert.True (warning.OptionsText.activeSelf);

		Press ("Button2");
		Assert.Equal ("Press X - Subtitles ON", warning.SubtitlesOptions.text);
		Assert.All (warning.Subtitles, s => Assert.True (s.activeSelf));

		// The timeline after Button1: the warning is still up at 0.9 s, and by 1.1 s the intro has
		// replaced it with the fader fully opaque.
		Press ("Button1");
		Run (0.9f);
		Assert.True (warning.CWObject.activeSelf);
		Run (0.2f);
		Assert.True (warning.GameIntro.activeSelf);
		Assert.False (warning.CWObject.activeSelf);
		Assert.Equal (1f, warning.FaderScript.ThisMaterial.color.a);
	}
}
