/*
 * Tests the main desk and three of its devices against a fresh fader. On the desk, the horizontal
 * axis steps an arrow that the camera follows and Button1 opens the chosen device; the music
 * player, picture browser and text reader each start with the desk closed, are driven by input and
 * time, and back out with Button2. AssertBackAtTheDesk checks the state every device must leave
 * behind.
 */
using UnityEngine;
using Xunit;

public class DeskTests : SceneTest {
	/// <summary>
	/// xUnit builds a new instance per test, so each test gets its own fader, shared by the desk
	/// and whichever device that test opens.
	/// </summary>
	readonly FaderOverarchingScript fader;
	MainDeskMenu desk;

	public DeskTests () {
		fader = Fader ();
	}

	/// <summary>The desk, closed while one of its devices is open.</summary>
	MainDeskMenu ClosedDesk () {
		desk = Desk (fader);
		desk.gameObject.SetActive (false);
		return desk;
	}

	/// <summary>
	/// The slots the tests pass are the device's place on the desk: music player 0, picture browser
	/// 3, text reader 4; a return always puts the arrow back on 2, the arrow the desk starts on.
	/// </summary>
	void AssertBackAtTheDesk (GameObject device, int slot) {
		Assert.True (desk.gameObject.activeSelf);
		Assert.False (device.activeSelf);
		Assert.True (desk.DeviceTried [slot]);
		Assert.True (desk.LockMovement);
		Assert.Equal (2, desk.CurrentArrow);
	}

	[Fact]
	public void HorizontalMovesTheArrowTheCameraFollowsAndButton1OpensTheDevice () {
		desk = Desk (fader);
		Run (0.1f);
		Push ("Horizontal", 1f);
		Assert.Equal (3, desk.CurrentArrow);
		Assert.Same (desk.SFX [0], desk.ConfirmAudio.clip);
		Assert.True (desk.Arrows [3].activeSelf);
		Assert.False (desk.Arrows [2].activeSelf);
		Run (2f);
		Assert.InRange (desk.CamTrans.position.x, 5.9f, 6f);
		Assert.InRange (desk.CamTrans.position.y, -1f, -0.9f);

		Push ("Horizontal", 1f);
		// Timeline for Button1 on arrow 4: by 0.5 s that arrow's mesh is hidden, and by 1.1 s
		// device 4 is open, the desk hidden and the background music on at full volume.
		Press ("Button1");
		Assert.False (fader.ShowEye);
		Run (0.5f);
		Assert.False (desk.Arrows [4].GetComponent<MeshRenderer> ().enabled);
		Run (0.6f);
		Assert.True (desk.Devices [4].activeSelf);
		Assert.False (desk.gameObject.activeSelf);
		Assert.True (desk.BGM.activeSelf);
		Assert.Equal (1f, desk.BGMAudio.volume);
	}

	[Fact]
	public void TheArrowStepsOncePerPushIsClampedAndLockMovementHoldsIt () {
		desk = Desk (fader);
		// Holding -1 for a whole second moves the arrow from 2 only to 1, one step and no more;
		// after the axis returns to 0, the next pushes bring it to 0, the lowest arrow, which the
		// next push cannot go below.
		Input.SetAxis ("Horizontal", -1f);
		Run (1f);
		Assert.Equal (1, desk.CurrentArrow);
		Push ("Horizontal", 0f);
		Push ("Horizontal", -1f);
		Push ("Horizontal", -1f);
		Assert.Equal (0, desk.CurrentArrow);
		Assert.True (desk.ArrowKeyDisplay.activeSelf);

		// With LockMovement set, a push leaves the arrow where it was and ArrowKeyDisplay goes
		// off.
		desk.LockMovement = true;
		Push ("Horizontal", 1f);
		Assert.Equal (0, desk.CurrentArrow);
		Assert.False (desk.ArrowKeyDisplay.activeSelf);
	}

	[Fact]
	public void TheMusicPlayerScrollsWhileTheTrackPlaysAndOffersTheWayBackASecondAfterIt () {
		var mp3 = Add<MP3PlayerScript> ();
		mp3.thisAudio = Source (1f);
		mp3.MainDesks = ClosedDesk ().gameObject;
		mp3.MainDeskScript = desk;
		mp3.FaderScript = fader;
		mp3.BackOutDisplay = Obj (false);
		mp3.Backgrounds = Obj ().transform;
		mp3.BackgroundSpeed = 1f;
		mp3.BackoutSound = Source ();

		Run (0.5f);
		Assert.True (mp3.thisAudio.isPlaying);
		Assert.InRange (mp3.Backgrounds.position.x, -1.1f, -0.9f);
		// The way back must stay hidden until between 1.9 and 2.1 s into the track.
		Run (1.4f);
		Assert.False (mp3.BackOutDisplay.activeSelf);
		Run (0.2f);
		Assert.True (mp3.BackOutDisplay.activeSelf);

		// The back-out sound starts at once on Button2; the return to the desk follows within 1.1
		// s.
		Press ("Button2");
		Assert.True (mp3.BackoutSound.isPlaying);
		Run (1.1f);
		AssertBackAtTheDesk (mp3.gameObject, 0);
	}

	[Fact]
	public void ThePictureBrowserStepsClampedBacksOutFromImageSixAndOnlyTheFirstReturnLocksTheDesk () {
		var browser = Add<TungstenTScript> ();
		browser.ThisMaterial = new Material (null);
		browser.CDImages = new Texture2D[8];
		for (int i = 0; i < 8; i++) browser.CDImages [i] = new Texture2D (1, 1);
		browser.MainDesks = ClosedDesk ().gameObject;
		browser.MainDeskScript = desk;
		browser.FaderScript = fader;
		browser.BackOutDisplay = Obj (false);
		browser.BackoutSound = Source ();

		Run (1.1f);
		Push ("Horizontal", -1f);
		Assert.Equal (0, browser.CurrentImage);
		Assert.Same (browser.CDImages [0], browser.ThisMaterial.mainTexture);
		// Worked case: five right pushes reach image 5, where Button2 does nothing; three more
		// would reach 8 but stop at 7, and only there does BackOutDisplay appear.
		for (int i = 0; i < 5; i++) Push ("Horizontal", 1f);
		Press ("Button2");
		Run (1.1f);
		Assert.True (browser.gameObject.activeSelf);
		Assert.False (browser.BackOutDisplay.activeSelf);
		for (int i = 0; i < 3; i++) Push ("Horizontal", 1f);
		Assert.Equal (7, browser.CurrentImage);
		Assert.Same (browser.CDImages [7], browser.ThisMaterial.mainTexture);
		Assert.True (browser.BackOutDisplay.activeSelf);

		Press ("Button2");
		Run (1.1f);
		AssertBackAtTheDesk (browser.gameObject, 3);

		// A second visit with the desk unlocked on arrow 3: this return leaves LockMovement off
		// and the arrow on 3, so only the first return locks the desk.
		desk.LockMovement = false;
		desk.CurrentArrow = 3;
		desk.gameObject.SetActive (false);
		browser.gameObject.SetActive (true);
		Run (1.1f);
		Press ("Button2");
		Run (1.1f);
		Assert.True (desk.gameObject.activeSelf);
		Assert.False (desk.LockMovement);
		Assert.Equal (3, desk.CurrentArrow);
	}

	[Fact]
	public void TheTextReaderScrollsBetweenItsLimitsAndBacksOutPastThreeAndAHalf () {
		var reader = Add<C140Script> ();
		reader.TextRambles = Obj ().transform;
		reader.ScrollSpeed = 2f;
		reader.MainDesks = ClosedDesk ().gameObject;
		reader.MainDeskScript = desk;
		reader.FaderScript = fader;
		reader.BackOutDisplay = Obj (false);
		reader.BackoutSound = Source ();

		// At ScrollSpeed 2 the text moves 2 units a second: one second up stops near y -0.76, the
		// lower limit; two seconds down reach about 3.24, not yet past 3.5, so the way back stays
		// hidden; a third second would go to 5.24 but stops near 3.72, the upper limit, and shows
		// it.
		Input.SetAxis ("Vertical", 1f);
		Run (1f);
		Assert.InRange (reader.TextRambles.position.y, -0.78f, -0.74f);
		Input.SetAxis ("Vertical", -1f);
		Run (2f);
		Assert.False (reader.BackOutDisplay.activeSelf);
		Run (1f);
		Assert.InRange (reader.TextRambles.position.y, 3.7f, 3.74f);
		Assert.True (reader.BackOutDisplay.activeSelf);
		Input.SetAxis ("Vertical", 0f);

		Press ("Button2");
		Run (1.1f);
		AssertBackAtTheDesk (reader.gameObject, 4);
	}
}
