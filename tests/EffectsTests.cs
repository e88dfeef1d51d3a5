/*
 * Checks three visual components: the low-resolution effect's helper camera and render targets,
 * vertex heights set by scrolling noise, and a spinner that turns at a set rate.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests : SceneTest {
	[Fact]
	public void TheLowResEffectMakesOneDisabledHelperCameraAndReleasesItsTemporaries () {
		var cam = Add<Camera> ();
		cam.pixelWidth = 320;
		cam.pixelHeight = 160;
		var effect = cam.gameObject.AddComponent<LowResSceneEffect> ();
		// Layer 8 as a mask is 256, which the helper's culling mask must equal; a downsample of 8
		// turns the 320 by 160 view into the 40 by 20 target requested at the end.
		effect.specialLayer = 1 << 8;
		effect.sceneDownsample = 8;

		Run (3 * Frame);
		var hosts = cam.transform.Cast<Transform> ().ToArray ();
		var helper = Assert.Single (hosts).GetComponent<Camera> ();
		Assert.Equal ("Scene Effect Camera Host", hosts [0].name);
		Assert.False (helper.enabled);
		Assert.Equal (256, helper.cullingMask);
		Assert.Equal (CameraClearFlags.Nothing, helper.clearFlags);
		Assert.Equal (320, helper.targetTexture.width);

		// Requesting temporaries of the same sizes returns a point-filtered low-res texture and
		// the helper's own target, which shows both went back to the pool.
		var lowRes = RenderTexture.GetTemporary (40, 20);
		Assert.Equal (FilterMode.Point, lowRes.filterMode);
		Assert.Same (helper.targetTexture, RenderTexture.GetTemporary (320, 160, 16));
	}

	[Fact]
	public void NoiseSetsEveryVertexHeightAndScrollsEachFrame () {
		var noise = Add<PerlinNoiseVertex> ();
		var filter = noise.gameObject.AddComponent<MeshFilter> ();
		filter.mesh = new Mesh ();
		// A five-by-five grid 0.3 apart, all at height 7, so any vertex left unset fails the range
		// check.
		filter.mesh.vertices = Enumerable.Range (0, 25).Select (i => new Vector3 (i % 5 * 0.3f, 7f, i / 5 * 0.3f)).ToArray ();

		Run (Frame);
		var first = filter.mesh.vertices.Select (v => v.y).ToArray ();
		Assert.All (first, y => Assert.InRange (y, -1.5f, 1.5f));
		Assert.True (first.Distinct ().Count () > 20);
		Run (0.5f);
		var later = filter.mesh.vertices.Select (v => v.y).ToArray ();
		Assert.True (first.Zip (later, (a, b) => a != b).All (changed => changed));
		// 31 frames have run, about 0.517 seconds, so manx follows elapsed time.
		Assert.InRange (noise.manx, 0.5f, 0.55f);
	}

	[Fact]
	public void TheSpinnerAddsItsDegreesPerSecond () {
		var spinner = Add<Spinner> ();
		spinner.AddRotation = new Vector3 (0f, 90f, 0f);
		Run (0.5f);
		// 90 degrees a second gives 45 after half a second and 225 after 2.5 seconds.
		Assert.InRange (spinner.transform.eulerAngles.y, 44f, 46f);
		Run (2f);
		Assert.InRange (spinner.transform.eulerAngles.y, 224f, 226f);
	}
}
