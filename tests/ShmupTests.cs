/*
 * Checks the shooter's boss storyboard, bullet sprayers, bullets, the eye-to-mouth swap, the
 * background phases and the ending. Named finds spawned objects by name prefix, and Prefab
 * registers a template for spawning. Storyboard builds the boss at (10, 20, 5) with fourteen spray
 * prefabs and a starting Second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShmupTests : SceneTest {
	/// <summary>
	/// Matches only spawned copies: fourteen spray prefabs exist, yet one volley gives a single
	/// match for "spray".
	/// </summary>
	static Transform[] Named (string name) =>
		Object.FindObjectsOfType (typeof (Transform)).Cast<Transform> ().Where (t => t.name.StartsWith (name)).ToArray ();

	static GameObject Prefab (string name) {
		var go = new GameObject (name);
		Player.Prefab (go);
		return go;
	}

	ShmupBulletStoryboard Storyboard (int second) {
		var boss = Add<ShmupBulletStoryboard> ();
		boss.thisTrans = boss.transform;
		boss.thisTrans.position = new Vector3 (10f, 20f, 5f);
		boss.BulletSprays = new GameObject[14];
		for (int i = 0; i < 14; i++) boss.BulletSprays [i] = Prefab ("spray" + i);
		boss.EndingManager = Obj (false);
		boss.Second = second;
		return boss;
	}

	[Fact]
	public void EachSecondSpawnsItsVolleysOnceAndSecond150StartsTheEnding () {
		// Second ticks once a second. Entering 15 spawns spray0 once, at x 10 + 150 and y 20 + 75
		// with z 0, and it is not spawned again 0.9 seconds later.
		var boss = Storyboard (14);
		Run (1.05f);
		Assert.Equal (15, boss.Second);
		Run (0.9f);
		var volley = Assert.Single (Named ("spray0"));
		Assert.Equal (new Vector3 (160f, 95f, 0f), volley.position);

		// Entering second 150 turns the ending on.
		boss.Second = 149;
		Run (1.05f);
		Assert.True (boss.EndingManager.activeSelf);
	}

	[Fact]
	public void VolleysStandAtTheirOffsetsAndASecondWithNoCaseSpawnsNothing () {
		var boss = Storyboard (15);
		Run (1.05f);
		// Entering 16 puts spray0 at x 10 - 150; entering 17 spawns nothing.
		Assert.Equal (new Vector3 (-140f, 95f, 0f), Assert.Single (Named ("spray0")).position);
		Run (1f);
		Assert.Single (Named ("spray0"));
		Assert.Equal (17, boss.Second);
		Assert.Single (Named ("spray"));

		// Entering 27 spawns spray2 at y 20 + 95, and one spray3.
		boss.Second = 26;
		Run (1.05f);
		Assert.Equal (new Vector3 (10f, 115f, 0f), Assert.Single (Named ("spray2")).position);
		Assert.Single (Named ("spray3"));
	}

	[Fact]
	public void ASprayerGrowsInFiresEachPatternSkipsAnEmptyOneThenShrinksAndDestroysItsParent () {
		var parent = Obj ();
		var sprayer = Add<BulletSprayer1> ();
		sprayer.transform.SetParent (parent.transform, false);
		sprayer.thisTrans = sprayer.transform;
		sprayer.ParentObj = parent;
		sprayer.BulletPattern = new[] { Prefab ("a"), null, Prefab ("b") };
		sprayer.Positions = new Transform[3];
		for (int i = 0; i < 3; i++) {
			sprayer.Positions [i] = Obj ().transform;
			// The positions stand at x 4, 8 and 12.
			sprayer.Positions [i].position = new Vector3 (4f * (i + 1), 0f, 0f);
		}
		sprayer.TimerSpeed = 2f;
		sprayer.MoveSpeed = 10f;

		Run (Frame);
		// The sprayer starts small and reaches full scale by about 0.47 seconds, standing at the
		// first position before it fires.
		Assert.InRange (sprayer.thisTrans.localScale.x, 0.05f, 0.1f);
		Run (0.45f);
		Assert.Equal (1f, sprayer.thisTrans.localScale.x, 1);
		Assert.InRange (sprayer.thisTrans.position.x, 3.9f, 4f);
		Assert.Empty (Named ("a"));
		// Pattern a fires from the first position by 0.57 seconds.
		Run (0.1f);
		Assert.InRange (Assert.Single (Named ("a")).position.x, 3.9f, 4f);
		// By 1.07 seconds the sprayer is at position 2, has spawned nothing new, and is shrinking.
		Run (0.5f);
		Assert.Equal (2, sprayer.CurrentPosition);
		Assert.Single (Named ("a"));
		Assert.Empty (Named ("b"));
		Assert.True (sprayer.thisTrans.localScale.x < 1f);
		// Pattern b fires, and the sprayer is gone with its parent by 1.57 seconds.
		Run (0.5f);
		Assert.Single (Named ("b"));
		Assert.Empty (Object.FindObjectsOfType (typeof (BulletSprayer1)));
	}

	[Fact]
	public void BulletsMoveAlongTheirOwnAxesAndDestroyThemselvesAfterTheirTime () {
		var bullet = Add<BulletScript> ();
		bullet.trans = bullet.transform;
		// Turned 90 degrees about y, the bullet's forward is world x, so speed 4 for half a second
		// moves it 2 units.
		bullet.trans.rotation = Quaternion.Euler (0f, 90f, 0f);
		bullet.Speed = 4f;
		bullet.TimeLimit = 1f;
		var single = Add<SingleBulletScript> ();
		single.trans = single.transform;
		single.Speed = 3f;

		Run (0.5f);
		Assert.InRange (bullet.trans.position.x, 1.95f, 2.05f);
		Assert.InRange (single.trans.position.y, -1.55f, -1.45f);
		// The timed bullet is gone after its one-second limit; the single bullet outlives it and
		// is gone by about four seconds.
		Run (0.55f);
		Assert.Empty (Object.FindObjectsOfType (typeof (BulletScript)));
		Assert.Single (Object.FindObjectsOfType (typeof (SingleBulletScript)));
		Run (3f);
		Assert.Empty (Object.FindObjectsOfType (typeof (SingleBulletScript)));
	}

	[Fact]
	public void TheEyeGivesWayToTheMouthAndEachRefreshShowsTheNextBackgroundAlone () {
		var eye = Add<ShmupEyeInitialScript> ();
		eye.Eye = Obj ();
		eye.Mouth = Obj (false);
		eye.Timer = 1f;
		// With Timer 1, the eye still shows at 0.9 seconds and has given way to the mouth by 1.1.
		Run (0.9f);
		Assert.True (eye.Eye.activeSelf);
		Run (0.2f);
		Assert.False (eye.Eye.activeSelf);
		Assert.True (eye.Mouth.activeSelf);

		var backgrounds = Add<ShmupBackgroundPhases> ();
		backgrounds.Phases = new[] { Obj (), Obj (false), Obj (false) };
		// Each refresh leaves only the next phase shown.
		backgrounds.RefreshBackgrounds ();
		Assert.Equal (new[] { false, true, false }, backgrounds.Phases.Select (p => p.activeSelf));
		backgrounds.RefreshBackgrounds ();
		Assert.Equal (new[] { false, false, true }, backgrounds.Phases.Select (p => p.activeSelf));
	}

	[Fact]
	public void TheEndingClearsTheShooterSaysGoodbyeBringsItBackAndEnds () {
		var ending = Add<EndingManagerScript> ();
		ending.GoodbyeHolder = Obj (false);
		ending.GoodbyeLoser = Obj (false);
		ending.ShmupHolder = Obj ();
		ending.BackgroundHolder = Obj ();
		ending.OneMoreFinal = Obj (false);
		ending.GrrMouthHolder = Obj ();
		ending.BGM = Source ();
		ending.CutOut = Clip (30f);
		ending.FadeReturns = Obj (false);
		ending.TheEnd = Obj (false);
		// Tagged so the ending's removal of enemies can be seen.
		foreach (var enemy in Objs (2)) enemy.tag = "Enemy";

		// Within one frame the shooter hides, the goodbye shows, the cut-out clip plays and the
		// tagged enemies are gone.
		Run (Frame);
		Assert.False (ending.ShmupHolder.activeSelf);
		Assert.True (ending.GoodbyeHolder.activeSelf);
		Assert.Same (ending.CutOut, ending.BGM.clip);
		Assert.True (ending.BGM.isPlaying);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Enemy"));
		// At about 2.1 seconds the losing goodbye shows, and the return fade starts by 2.6.
		Run (2.1f);
		Assert.True (ending.GoodbyeLoser.activeSelf);
		Assert.False (ending.FadeReturns.activeSelf);
		Run (0.5f);
		Assert.True (ending.FadeReturns.activeSelf);
		// By about 7.1 seconds the shooter is back with the final screen, and the goodbye and the
		// mouth are hidden.
		Run (4.5f);
		Assert.True (ending.ShmupHolder.activeSelf);
		Assert.True (ending.OneMoreFinal.activeSelf);
		Assert.False (ending.GoodbyeHolder.activeSelf);
		Assert.False (ending.GrrMouthHolder.activeSelf);
		// The end appears between about 20.5 and 20.7 seconds.
		Run (13.4f);
		Assert.False (ending.TheEnd.activeSelf);
		Run (0.2f);
		Assert.True (ending.TheEnd.activeSelf);
	}
}
