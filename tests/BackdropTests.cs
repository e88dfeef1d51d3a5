/*
 * Runs a BackdropManager over three backdrops, only the first active, with a mesh renderer as
 * overlay, checking by elapsed time that backdrops take turns while the overlay sits near a third
 * alpha, then that TotalFadeOut leaves everything off and opaque.
 */
using UnityEngine;
using Xunit;

public class BackdropTests : SceneTest {
	[Fact]
	public void BackdropsCycleUnderAnOverlayFadingToAThirdAndBackThenTotalFadeOutStopsOpaque () {
		var backdrops = Add<BackdropManager> ();
		backdrops.Backdrops = new[] { Obj (), Obj (false), Obj (false) };
		backdrops.FaderObject = Add<MeshRenderer> ().gameObject;
		Color Overlay () => backdrops.FaderObject.GetComponent<Renderer> ().material.color;

		Run (9.1f);
		Assert.False (backdrops.Backdrops [0].activeSelf);
		Assert.True (backdrops.Backdrops [1].activeSelf);
		Assert.InRange (Overlay ().a, 0.85f, 1f);
		Run (1f);
		Assert.InRange (Overlay ().a, 0.3f, 0.36f);
		Run (6.8f);
		Assert.InRange (Overlay ().a, 0.3f, 0.36f);
		Run (1f);
		Assert.True (backdrops.Backdrops [2].activeSelf);

		backdrops.TotalFadeOut ();
		Run (1f);
		Assert.True (backdrops.Pause);
		Assert.All (backdrops.Backdrops, b => Assert.False (b.activeSelf));
		Assert.True (Overlay ().a >= 1f);
		// The extra second shows that no backdrop comes back on once the total fade-out has paused
		// the cycle.
		Run (1f);
		Assert.All (backdrops.Backdrops, b => Assert.False (b.activeSelf));
	}
}
