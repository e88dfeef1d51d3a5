/*
 * Drives the talking-eye dialogue component through whole scenes. Eye builds it with every
 * reference it reads, and each test steps the player loop and checks the text, mode, section name
 * and the objects shown or hidden. Next finishes a line by waiting three seconds for it to type
 * out, then pressing Button1. The tests cover typing pace and line advance, the four festival
 * choice rounds that end in the explosion, the idle fade back to the desk outside the festival,
 * and the desk opening the eye.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DialogueTests : SceneTest {
	/// <summary>The talking eye as its scene wires it; the first section is the inspector's.</summary>
	static DialogueBuddy Eye (string firstSection, bool festival = false) {
		var eye = Add<DialogueBuddy> ();
		eye.TheEyePartI = eye.gameObject;
		eye.Section = new TextAsset (firstSection);
		eye.TimerTickVariable = 35f;
		eye.SFX = new[] { Clip (0.05f), Clip (0.05f), Clip (0.3f), Clip (0.1f) };
		eye.ThisAudio = Source ();
		eye.DialogueBox = Label ();
		eye.EyeTransform = Obj ().transform;
		// Six targets one unit apart on x, so how far the eye has eased between two of them can be
		// read straight off its x position.
		eye.EyeTransformPositions = new Transform[6];
		for (int i = 0; i < 6; i++) {
			eye.EyeTransformPositions [i] = Obj ().transform;
			eye.EyeTransformPositions [i].position = new Vector3 (i, 0f, 0f);
		}
		eye.EyeTransformTarget = eye.EyeTransformPositions [0];
		eye.EyeTransformReset = Obj ().transform;
		eye.EyeTransformExplode = Obj ().transform;
		eye.MultiChoices = new[] { Label (), Label (), Label (), Label () };
		eye.SelectionBox = Obj ().transform;
		eye.DLBox1 = Obj ();
		eye.DLBox2 = Obj ();
		eye.DLCanvas = Obj ();
		eye.MultipleChoiceBox = Obj ();
		eye.SelectionBoxObj = Obj ();
		eye.ChoiceRemember = new bool[4];
		// Left disabled on an inactive object so the festival test can see the explosion script
		// switched on only after the last line.
		eye.ExplodeScript = Obj (false).AddComponent<ExplodeSequence> ();
		eye.ExplodeScript.enabled = false;
		eye.FestivalManagerScript = Add<FestivalManager> ();
		eye.FestivalManagerScript.FestivalMode = festival;
		eye.MainDesks = Obj (false);
		eye.MDMenu = Obj (false).AddComponent<MainDeskMenu> ();
		eye.FaderScript = Fader ();
		eye.BGMAudio = Source ();
		return eye;
	}

	/// <summary>Lets the line type out, then presses Button1 for the next one.</summary>
	static void Next () {
		Run (3f);
		Press ("Button1");
		Run (0.1f);
	}

	[Fact]
	public void TypesTheLinePausingAtSpacesCommasAndStopsThenButton1EasesToTheNextLine () {
		// Holds a comma, a period and spaces, so their typing pauses can be compared with the
		// pause for a plain letter.
		const string line = "Hi, you. Ok";
		var eye = Eye (line + "\nNext line\nxIDLE");
		var waited = new Dictionary<char, int> ();
		int frames = 0;
		bool blipped = false;
		// Steps one frame at a time until the whole line shows. Each time the text grows, the
		// character just revealed is keyed to the frames waited since the previous one, so a
		// repeated character such as the second space overwrites the first.
		while (eye.DialogueBox.text == null || eye.DialogueBox.text.Length < line.Length) {
			int shown = eye.DialogueBox.text?.Length ?? 0;
			Player.Step (Frame);
			frames++;
			blipped |= eye.ThisAudio.isPlaying && eye.ThisAudio.clip == eye.SFX [0];
			if ((eye.DialogueBox.text?.Length ?? 0) > shown) {
				Assert.StartsWith (eye.DialogueBox.text, line);
				waited [line [shown]] = frames;
				frames = 0;
			}
		}
		Assert.True (blipped);
		Assert.True (waited ['.'] > waited [','] && waited [','] > waited ['y']);
		Assert.True (waited [' '] > waited ['y']);

		Press ("Button1");
		Assert.Equal (1, eye.CurrentLine);
		Assert.Same (eye.EyeTransformPositions [1], eye.EyeTransformTarget);
		Run (0.5f);
		Assert.InRange (eye.EyeTransform.position.x, 0.1f, 0.9f);
		Assert.Equal ("Next line", eye.DialogueBox.text);
	}

	[Fact]
	public void FestivalRoundsTakeEachPrimaryChoiceOnceAndTheFourthPointSetsOffTheExplosion () {
		var eye = Eye ("xMULTIPLECHOICE\nPrimaryMultipleChoice", true);
		Run (0.1f);
		Assert.Equal (DialogueBuddy.Modes.MultipleChoice, eye.CurrentMode);
		Assert.True (eye.CheckForChoices);
		Assert.Equal ("Fourth choice", eye.MultiChoices [3].text);
		// Up lowers the index and down raises it, wrapping at the ends: one up gives 3, then two
		// downs give 0 and 1.
		Push ("Vertical", 1f);
		Assert.Equal (3, eye.MultiChoiceSelection);
		Push ("Vertical", -1f);
		Push ("Vertical", -1f);
		Assert.Equal (1, eye.MultiChoiceSelection);

		// Expected branch per round: index 1 is picked first, then 0, 2 and 3, as the pushes below
		// select them.
		string[] branches = { "ChoiceTwo", "ChoiceOne", "ChoiceThree", "ChoiceFour" };
		for (int round = 0; round < 4; round++) {
			Press ("Button1");
			// Still MultipleChoice 0.2 seconds after the press; the branch section is loaded by
			// 0.4 seconds.
			Run (0.2f);
			Assert.Equal (DialogueBuddy.Modes.MultipleChoice, eye.CurrentMode);
			Run (0.2f);
			Assert.Equal (branches [round], eye.Section.name);
			Next ();
			// The fourth branch leads to SetOff instead of idle, which is checked after the loop.
			if (round == 3) break;
			Assert.Equal (DialogueBuddy.Modes.Idle, eye.CurrentMode);
			Assert.False (eye.DLCanvas.activeSelf);

			// In the first round, a press after five seconds of idle only gets TimeNotElapsed, and
			// the eye stays idle.
			if (round == 0) {
				Run (5f);
				Press ("Button1");
				Assert.Equal ("TimeNotElapsed", eye.Section.name);
				Next ();
				Assert.Equal (DialogueBuddy.Modes.Idle, eye.CurrentMode);
			}
			// After 10.1 more seconds of idle, the press gets WakeUp, which returns to the menu.
			Run (10.1f);
			Assert.Equal (DialogueBuddy.Modes.Idle, eye.CurrentMode);
			Press ("Button1");
			Assert.Equal ("WakeUp", eye.Section.name);
			Next ();
			Run (0.1f);
			Assert.Equal (DialogueBuddy.Modes.MultipleChoice, eye.CurrentMode);
			// Each round blanks one more label, and the selection lands on a choice not yet taken.
			Assert.Equal (round + 1, System.Array.FindAll (eye.MultiChoices, c => c.text == "").Length);
			Assert.Equal (string.Empty, eye.MultiChoices [1].text);
			Assert.False (eye.ChoiceRemember [eye.MultiChoiceSelection]);
			// With label 1 blank, down from 0 skips to 2 and up from 2 skips back to 0, so round 0
			// picks ChoiceOne.
			if (round == 0) {
				Push ("Vertical", -1f);
				Assert.Equal (2, eye.MultiChoiceSelection);
				Push ("Vertical", 1f);
				Assert.Equal (0, eye.MultiChoiceSelection);
			}
		}

		// The explosion script stays off until the SetOff line finishes; then the mode is Explode
		// and the eye aims at the explode transform.
		Assert.Equal ("SetOff", eye.Section.name);
		Assert.False (eye.ExplodeScript.enabled);
		Next ();
		Assert.Equal (DialogueBuddy.Modes.Explode, eye.CurrentMode);
		Assert.True (eye.ExplodeScript.enabled);
		Assert.Same (eye.EyeTransformExplode, eye.EyeTransformTarget);
	}

	[Fact]
	public void OutsideTheFestivalIdleFadesTheMusicAndFadesToTheDesk () {
		var eye = Eye ("Wait here.\nxIDLE");
		eye.BGMAudio.volume = 0.5f;
		eye.MDMenu.LockMovement = true;
		Next ();
		Assert.Equal (DialogueBuddy.Modes.Idle, eye.CurrentMode);
		// Volume holds at 0.5 for 1.4 seconds after the line, is falling by 1.9 seconds and
		// reaches 0 by 3.4, with the fader showing the eye.
		Run (1.4f);
		Assert.Equal (0.5f, eye.BGMAudio.volume);
		Run (0.5f);
		Assert.True (eye.BGMAudio.volume < 0.5f);
		Run (1.5f);
		Assert.Equal (0f, eye.BGMAudio.volume);
		Assert.True (eye.FaderScript.ShowEye);
		Assert.True (eye.TheEyePartI.activeSelf);
		Run (0.3f);
		Assert.False (eye.TheEyePartI.activeSelf);
		Assert.True (eye.MainDesks.activeSelf);
		Assert.False (eye.MDMenu.LockMovement);
	}

	[Fact]
	public void TheDeskOpensTheEyeOnArrowTwoWhichAnswersTimeNotElapsedOrWakeUpWhenLocked () {
		var eye = Eye ("unused");
		eye.gameObject.SetActive (false);
		var desk = Desk (eye.FaderScript);
		// Slot 2 matches the desk's starting arrow, so Button1 on the desk opens the eye.
		desk.Devices [2] = eye.gameObject;
		desk.DialogueScript = eye;
		eye.MDMenu = desk;
		eye.MainDesks = desk.gameObject;

		Press ("Button1");
		Assert.True (eye.FaderScript.ShowEye);
		// After the 1.1-second fade, the eye is on, the desk and its music are off, and this first
		// visit answers TimeNotElapsed.
		Run (1.1f);
		Assert.True (eye.gameObject.activeSelf);
		Assert.False (desk.gameObject.activeSelf);
		Assert.False (desk.BGM.activeSelf);
		Assert.Equal ("TimeNotElapsed", eye.Section.name);
		Next ();
		Run (4f);
		Assert.False (eye.gameObject.activeSelf);
		Assert.True (desk.gameObject.activeSelf);

		// With the desk locked, the next visit answers WakeUp, whose first line is checked two
		// seconds later.
		desk.LockMovement = true;
		Run (1.2f);
		Press ("Button1");
		Run (1.1f);
		Assert.True (eye.gameObject.activeSelf);
		Assert.Equal ("WakeUp", eye.Section.name);
		Run (2f);
		Assert.Equal ("You are back.", eye.DialogueBox.text);
	}
}
