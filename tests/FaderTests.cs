/*
 * Checks the shared fader's timing: a fade to black that runs about one second through phases 1, 2
 * and 0, and, with ShowEye set, eye frames swapped on the material at the animator's frame speed.
 */
using UnityEngine;
using Xunit;

public class FaderTests : SceneTest {
	[Fact]
	public void AFadeTakesOneSecondThenPhaseTwoDropsToZeroAFrameLaterAndTheMaterialFollows () {
		var fader = Fader ();
		Run (Frame);
		fader.FadeToBlack ();
		Assert.Equal (1, fader.Phase);
		Assert.False (fader.TexSwap.enabled);
		Assert.Same (fader.BackDrop, fader.ThisMaterial.mainTexture);
		Run (0.5f);
		Assert.InRange (fader.ThisMaterial.color.a, 0.45f, 0.55f);

		fader.FadeFromBlack ();
		Assert.Equal (0, fader.Mode);

		var phases = new System.Collections.Generic.List<int> ();
		// The fade began 30 frames earlier, so phase 2 first shows near frame 29. It holds for two
		// frames and then drops to 0, leaving alpha at 1 even though FadeFromBlack was called
		// mid-fade.
		for (int i = 0; i < 34; i++) {
			Player.Step (Frame);
			phases.Add (fader.Phase);
		}
		int two = phases.IndexOf (2);
		Assert.InRange (two, 28, 31);
		Assert.Equal (new[] { 1, 2, 2, 0 }, phases.GetRange (two - 1, 4));
		Assert.Equal (1f, fader.ThisMaterial.color.a);

		fader.FadeFromBlack ();
		Run (1.1f);
		Assert.Equal (0f, fader.ThisMaterial.color.a);
	}

	[Fact]
	public void WithShowEyeTheEyeFramesRunEachForFrameSpeedSeconds () {
		var fader = Fader ();
		fader.TexSwap.frameSpeed = 0.5f;
		fader.ShowEye = true;
		fader.FadeToBlack ();
		Assert.True (fader.TexSwap.enabled);
		// The material has no texture for the first 0.45 seconds, shows frame 1 by 0.55 and frame
		// 0 again by 1.1.
		Run (0.45f);
		Assert.Null (fader.ThisMaterial.mainTexture);
		Run (0.1f);
		Assert.Same (fader.TexSwap.frames [1], fader.ThisMaterial.mainTexture);
		Run (0.55f);
		Assert.Same (fader.TexSwap.frames [0], fader.ThisMaterial.mainTexture);
	}
}
