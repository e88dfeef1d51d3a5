/*
 * Builds the heart-catching game with its fairy, three hearts, a bouncing block, a six-digit score
 * and a desk to back out to. It then checks rounds, scoring, the closing blink, movement bounds
 * and wrap-around. The constructor wires every test the same way, keeping the desk inactive until
 * the game backs out to it, and Touch makes a single contact between the fairy and one heart.
 */
using UnityEngine;
using Xunit;

public class HeartGameTests : SceneTest {
	readonly Skye_GameMaster game;
	readonly Skye_PlayerScript fairy;
	readonly Skye_HeartsScript[] hearts = new Skye_HeartsScript[3];
	readonly Skye_BlockScript block;
	readonly MainDeskMenu desk;

	/// <summary>
	/// Parented to FullGame so hiding the game hides every sprite; the hearts and the block are
	/// triggers, the fairy is not.
	/// </summary>
	static T Sprite<T> (GameObject parent, bool trigger) where T : Component, new () {
		var go = Obj ();
		go.transform.SetParent (parent.transform, false);
		go.AddComponent<SpriteRenderer> ();
		go.AddComponent<Collider2D> ().isTrigger = trigger;
		go.GetComponent<Collider2D> ().radius = 0.3f;
		return go.AddComponent<T> ();
	}

	static Sprite[] Sprites (int count) {
		var sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites [i] = new Sprite ();
		return sprites;
	}

	public HeartGameTests () {
		game = Add<Skye_GameMaster> ();
		game.A2600 = game.gameObject;
		game.FullGame = Obj (false);
		game.ScoreGroup = Obj ();
		game.ScoreSegment = new int[6];
		game.ScoreDigits = new SpriteRenderer[6];
		for (int i = 0; i < 6; i++) game.ScoreDigits [i] = Add<SpriteRenderer> ();
		game.ScoreGFX = Sprites (10);
		game.FaderScript = Fader ();
		desk = Desk (game.FaderScript);
		desk.gameObject.SetActive (false);
		game.MainDesks = desk.gameObject;
		game.MainDeskScript = desk;
		game.BackOutDisplay = Obj (false);
		game.BackoutSound = Source ();

		fairy = Sprite<Skye_PlayerScript> (game.FullGame, false);
		fairy.gameObject.tag = "Skye";
		fairy.trans = fairy.transform;
		fairy.thisRender = fairy.GetComponent<SpriteRenderer> ();
		fairy.thisAudio = Source ();
		fairy.WalkA = Clip (0.05f);
		fairy.WalkB = Clip (0.05f);
		fairy.SpritesFairy = Sprites (4);
		fairy.MovSpeed = 3f;

		for (int i = 0; i < 3; i++) {
			hearts [i] = Sprite<Skye_HeartsScript> (game.FullGame, true);
			hearts [i].trans = hearts [i].transform;
			// Hearts sit 1.5 units apart on y, so a touch with radius 0.3 reaches only one of
			// them.
			hearts [i].trans.position = new Vector3 (0f, 1.5f * i, 0f);
			hearts [i].thisRender = hearts [i].GetComponent<SpriteRenderer> ();
			hearts [i].thisAudio = Source ();
			hearts [i].SpritesHearts = Sprites (2);
			hearts [i].GameMasterScript = game;
		}
		game.Heart1Script = hearts [0];
		game.Heart2Script = hearts [1];
		game.Heart3Script = hearts [2];

		block = Sprite<Skye_BlockScript> (game.FullGame, true);
		block.trans = block.transform;
		block.trans.position = new Vector3 (-6.5f, 4.5f, 0f);
		block.thisAudio = Source ();
		block.SkyeScript = fairy;
		fairy.trans.position = new Vector3 (0f, -2f, 0f);
	}

	/// <summary>
	/// Puts the fairy on the heart for exactly one fixed step and then moves it back, so the
	/// contact counts once.
	/// </summary>
	void Touch (Skye_HeartsScript heart) {
		fairy.trans.position = heart.trans.position;
		FixedFrame ();
		fairy.trans.position = new Vector3 (0f, -2f, 0f);
	}

	[Fact]
	public void ARoundAfterTheFadeInScoresFivePerHeartStartsNewWavesAndBacksOutAfterSixtySeconds () {
		// The game stays hidden until the fader's fade-in, which ends between 0.5 and 1.1 seconds.
		Run (0.5f);
		Assert.False (game.FullGame.activeSelf);
		Run (0.6f);
		Assert.True (game.FullGame.activeSelf);
		Assert.All (hearts, h => Assert.True (h.Moving));
		float x = hearts [0].trans.position.x;
		Run (0.1f);
		// Moving 0.4 to 0.6 units in 0.1 seconds is about five units a second.
		Assert.InRange (System.Math.Abs (hearts [0].trans.position.x - x), 0.4f, 0.6f);

		Touch (hearts [0]);
		Assert.False (hearts [0].Moving);
		Assert.True (hearts [0].thisAudio.isPlaying);
		// Digit 0 shows 5 after one heart; after the second heart, digit 1 shows the carried 1 of
		// 10.
		Assert.Same (game.ScoreGFX [5], game.ScoreDigits [0].sprite);
		Touch (hearts [1]);
		Assert.Same (game.ScoreGFX [1], game.ScoreDigits [1].sprite);
		Touch (hearts [2]);
		Run (Frame);
		// Segments hold the score lowest digit first, so 15 is 5, 1, 0, 0, 0, 0. With all three
		// hearts caught, every heart moves again.
		Assert.Equal (new[] { 5, 1, 0, 0, 0, 0 }, game.ScoreSegment);
		Assert.All (hearts, h => Assert.True (h.Moving));

		// About 59.2 seconds in, the game is still on; a second later it has backed out.
		Run (58f);
		Assert.True (game.FullGame.activeSelf);
		Assert.False (game.BackOutDisplay.activeSelf);
		Run (1f);
		Assert.False (game.FullGame.activeSelf);
		Assert.True (game.BackOutDisplay.activeSelf);
		// Button2 fades back to the desk and marks device 1 as tried; turning the console back on
		// starts another round after the fade.
		Press ("Button2");
		Run (1.1f);
		Assert.True (desk.gameObject.activeSelf);
		Assert.False (game.A2600.activeSelf);
		Assert.True (desk.DeviceTried [1]);

		desk.gameObject.SetActive (false);
		game.A2600.SetActive (true);
		Run (1.1f);
		Assert.True (game.FullGame.activeSelf);
	}

	[Fact]
	public void TheScoreCarriesUpAndTheTopDigitDropsItsCarry () {
		Run (1.1f);
		// This is 999995 with the lowest digit first; adding five makes 1000000, whose seventh
		// digit is dropped, leaving all zeros.
		game.ScoreSegment = new[] { 5, 9, 9, 9, 9, 9 };
		Touch (hearts [0]);
		Assert.Equal (new int[6], game.ScoreSegment);
		Assert.All (game.ScoreDigits, d => Assert.Same (game.ScoreGFX [0], d.sprite));
	}

	[Fact]
	public void TheScoreBlinksInTheLastTenSeconds () {
		game.Timer = 10.2f;
		// The checkpoints fall inside alternating windows as the timer runs down from 10.2, so the
		// score group is seen shown, then hidden, and so on, ending shown.
		bool[] expected = { true, false, true, false, true, false, true, false, true, false, true };
		float[] at = { 10.1f, 9.7f, 8f, 6.8f, 5.7f, 4.7f, 3.7f, 2.7f, 1.7f, 0.7f, 0.2f };
		for (int i = 0; i < at.Length; i++) {
			while (game.Timer > at [i]) Player.Step (Frame);
			Assert.Equal (expected [i], game.ScoreGroup.activeSelf);
		}
	}

	[Fact]
	public void TheFairyWalksInsideItsBoundsWithFramesAndFootstepsAndABlockStunsItForTwoSeconds () {
		Run (1.1f);
		Input.SetAxis ("Horizontal", 1f);
		int frame = fairy.CurrentFrame;
		// While walking right, a switch to frame 0 plays WalkA and a switch to frame 2 plays
		// WalkB.
		for (int i = 0; i < 60; i++) {
			Player.Step (Frame);
			if (fairy.CurrentFrame != frame && (fairy.CurrentFrame == 0 || fairy.CurrentFrame == 2))
				Assert.Same (fairy.CurrentFrame == 0 ? fairy.WalkA : fairy.WalkB, fairy.thisAudio.clip);
			frame = fairy.CurrentFrame;
		}
		Run (2f);
		// Three seconds at speed 3 would carry the fairy past x 5.8, so it has stopped at its
		// right bound.
		Assert.InRange (fairy.trans.position.x, 5.73f, 5.8f);
		Input.SetAxis ("Horizontal", -1f);
		Run (0.1f);
		Assert.True (fairy.thisRender.flipX);
		Input.SetAxis ("Horizontal", 0f);
		Input.SetAxis ("Vertical", -1f);
		Run (1f);
		// Held down, the fairy stops near y -2.8, and its frame no longer advances.
		Assert.InRange (fairy.trans.position.y, -2.85f, -2.8f);
		frame = fairy.CurrentFrame;
		Run (0.5f);
		Assert.Equal (frame, fairy.CurrentFrame);

		Input.SetAxis ("Vertical", 1f);
		// One fixed step with the block on the fairy starts the stun and the block's sound.
		block.trans.position = fairy.trans.position;
		FixedFrame ();
		Assert.True (fairy.HitByBlockTimer > 0f);
		Assert.True (block.thisAudio.isPlaying);
		block.trans.position = new Vector3 (-6.5f, 4.5f, 0f);
		float y = fairy.trans.position.y;
		Run (1f);
		// A second hit during the stun does not extend it: the fairy moves again 2.1 seconds after
		// the first hit.
		fairy.HitByBlock ();
		Run (0.9f);
		Assert.Equal (y, fairy.trans.position.y);
		Run (0.2f);
		Assert.True (fairy.trans.position.y > y);
	}

	[Fact]
	public void HeartsWrapAtTheEdgesAndBlocksBounceInsideTheirBox () {
		Run (1.1f);
		// At 5.1 units a second the heart crosses the right edge within 0.05 seconds and reappears
		// near the left edge.
		hearts [0].trans.position = new Vector3 (7.85f, 0f, 0f);
		hearts [0].MovSpeed = 5.1f;
		Run (0.05f);
		Assert.InRange (hearts [0].trans.position.x, -7.9f, -7.6f);

		block.MovSpeed = 2f;
		// Heading up and to the right from near the corner, the block flips both directions within
		// 0.2 seconds and stays inside its box.
		block.Direction = new Vector2 (1f, 1f);
		block.trans.position = new Vector3 (6.9f, 5f, 0f);
		Run (0.2f);
		Assert.Equal (-1f, block.Direction.x);
		Assert.Equal (-1f, block.Direction.y);
		Run (0.5f);
		Assert.True (block.trans.position.x < 7f && block.trans.position.y < 5.1f);
	}
}
