/*
 * Runs the eye's conversation as a mode machine driven from Update: dialogue lines typed out a
 * character at a time, a multiple-choice menu, an idle state and the explosion hand-off. Text
 * comes from TextAsset resources, and marker lines such as xDIALOGUE or xMULTIPLECHOICE switch
 * mode and load the resource named on the following line. LoadFile picks its separator from
 * CurrentMode, so each branch sets the mode before loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogueBuddy : MonoBehaviour {
	//The Section to load
	public TextAsset Section;
	public string[] SplitSection;

	//Section Management
	public int CurrentSection;
	public int CurrentMultiSection;
	public int CurrentLine;

	//Section Navigation
	public bool NextLine;

	//Dialogue Section Management
	public int CurrentBit;

	//Dialogue Timings
	public float TimerTick;
	public float TimerTickVariable;

	//SFX Management
	public AudioClip[] SFX;
	public AudioSource ThisAudio;
	public int AudioSel;
	public string CurrentVoice;
	public string CurrentChar;

	//Text Object and Eye Transforms
	public Text DialogueBox;
	public Transform EyeTransform;
	public Transform EyeTransformTarget;
	public Transform[] EyeTransformPositions;
	public Transform EyeTransformReset;

	//More things
	public string CurrentLineTest;

	//Multiple Choice Management
	public int MultiChoiceSelection;
	public int NumberOfChoices;
	public Text[] MultiChoices;
	public Transform SelectionBox;

	//The Boxes and Such
	public GameObject DLBox1;
	public GameObject DLBox2;
	public GameObject DLCanvas;
	public GameObject MultipleChoiceBox;
	public GameObject SelectionBoxObj;
	/// <summary>
	/// Set when a choice is confirmed; the branch file loads only after the confirm sound has
	/// finished.
	/// </summary>
	public bool ToDialogueGetReady;

	//Explode Things
	public int PointsToLightFuse;
	public ExplodeSequence ExplodeScript;
	public Transform EyeTransformExplode;

	//Multiple Choice Branching Type
	public float IdleTimer;
	public string MultipleChoiceName;
	public bool CheckForChoices;
	/// <summary>
	/// Marks choices already taken in the primary menu, so their labels are blanked and the
	/// selection skips them.
	/// </summary>
	public bool[] ChoiceRemember;

	//Festival Script
	public FestivalManager FestivalManagerScript;
	public GameObject TheEyePartI;
	public GameObject MainDesks;
	/// <summary>
	/// Latches a stick move so that holding the stick changes the selection only once, until the
	/// stick returns between -0.5 and 0.5.
	/// </summary>
	public bool InputGot;
	public float ToMenuTimer;
	public MainDeskMenu MDMenu;
	public FaderOverarchingScript FaderScript;
	public AudioSource BGMAudio;
	public GameObject ZButtonDisplay;

	//MODES
	public Modes CurrentMode = Modes.Dialogue;
	public enum Modes { Dialogue, MultipleChoice, Idle, Explode }

	// Use this for initialization
	void Start () {
		LoadFile ();
	}

	/// <summary>
	/// With OverRide the clip restarts at once; without it the request is dropped while another
	/// clip is playing.
	/// </summary>
	void PlaySound (bool OverRide, int ClipToPlay) {
		if (!OverRide) {
			if (!ThisAudio.isPlaying) {
				ThisAudio.clip = SFX [ClipToPlay];
				ThisAudio.Play ();
			}
		} else {
			ThisAudio.clip = SFX [ClipToPlay];
			ThisAudio.Play ();
		}
	}

	void LoadFile () {
		CurrentBit = 0;
		if (CurrentMode == Modes.MultipleChoice) {
			// Choice files are split on dashes and everything else on newlines, so CurrentMode
			// must already hold the mode being loaded.
			SplitSection = Section.text.Split ('-');

		} else {
			SplitSection = Section.text.Split ('\n');
		}
	}
		
	void MultipleChoice () {
		ThisAudio.pitch = 1f;
		// Half the fields are labels and half are target resources: for A-B-FileA-FileB,
		// NumberOfChoices is 2, and choosing index 1 later loads field 1 + 2, FileB. An odd count
		// rounds down.
		NumberOfChoices = SplitSection.Length / 2;

		DLBox1.SetActive (true);
		DLBox2.SetActive (true);
		DLCanvas.SetActive (false);
		MultipleChoiceBox.SetActive (true);
		SelectionBoxObj.SetActive (true);

		// Four text slots are filled: unused ones are cleared, the selection is white, and the
		// others are grey, then fully transparent once a choice is confirmed.
		for (int i = 0; i < 4; i++) {
			if (i >= NumberOfChoices) {
				MultiChoices [i].text = string.Empty;
			} else {
				MultiChoices [i].text = SplitSection [i];
				if (i != MultiChoiceSelection) {
					if (!ToDialogueGetReady) {	
						MultiChoices [i].color = new Color (0.3f, 0.3f, 0.3f, 1f);
					} else {
						MultiChoices [i].color = new Color (0.3f, 0.3f, 0.3f, 0f);
					}
				} else {
					MultiChoices [i].color = new Color (1f, 1f, 1f);
				}
			}

			if ((CheckForChoices) && (ChoiceRemember [i])) {
				MultiChoices [i].text = string.Empty;
			}
		}

		SelectionBox.position = new Vector3 (SelectionBox.position.x, MultiChoices [MultiChoiceSelection].transform.position.y + 0.03f, SelectionBox.position.z);

		if (Input.GetAxis ("Vertical") < 0.5f && Input.GetAxis ("Vertical") > -0.5f) {
			InputGot = false;
		}

		// Pushing down moves to the next choice and pushing up to the previous one, both wrapping
		// within NumberOfChoices.
		if (!InputGot) {
			//Switcheroo!
			if (Input.GetAxis ("Vertical") < -0.5f) {
				PlaySound (true, 1);
				if (MultiChoiceSelection < NumberOfChoices - 1) {
					MultiChoiceSelection++;
				} else {
					MultiChoiceSelection = 0;	
				}
				InputGot = true;
			}
			
			if (Input.GetAxis ("Vertical") > 0.5f) {
				PlaySound (true, 1);
				if (MultiChoiceSelection > 0) {
					MultiChoiceSelection--;
				} else {
					MultiChoiceSelection = NumberOfChoices - 1;
				}
				InputGot = true;
			}
		}

		//Check it if the relevant flag's up
		if ((CheckForChoices)) {
			//Shift up if it exists, unless the stick went up: the pass below shifts that way
			for (int a = 0; a < 3 && Input.GetAxis ("Vertical") <= 0.5f; a++) {
				// One pass can step over several taken slots in a row; repeating it three times
				// lets the search carry on after wrapping from slot 3 to 0.
				for (int i = 0; i < 4; i++) {
					if (i == MultiChoiceSelection) {
						if (ChoiceRemember [i]) {
							MultiChoiceSelection++;
						}
					}
					if (MultiChoiceSelection > 3) {
						MultiChoiceSelection = 0;
					}
				}
			}

			//Shift down if it exists
			for (int a = 0; a < 3; a++) {
				// This pass only moves when the current slot is taken, which after an upward push
				// steps the selection back over taken entries.
				for (int i = 0; i < 4; i++) {
					if (i == MultiChoiceSelection) {
						if (ChoiceRemember [i]) {
							MultiChoiceSelection--;
						}
					}
				}
				if (MultiChoiceSelection < 0) {
					MultiChoiceSelection = 3;
				}
			}
		}

		if ((Input.GetButtonDown ("Button1")) && (!ToDialogueGetReady)) {
			ToDialogueGetReady = true;
			PlaySound(true, 2);
		}

		//Ok, now load dat branchin file....
		if ((ToDialogueGetReady) && (!ThisAudio.isPlaying)) {
			// The mode is switched first so that LoadFile splits the branch file into lines.
			CurrentMode = Modes.Dialogue;
			Section = (TextAsset)Resources.Load (SplitSection [MultiChoiceSelection + (NumberOfChoices)], typeof(TextAsset));
			LoadFile ();
			if (CheckForChoices) {
				// Only the primary menu remembers the answer, so that entry is blanked the next
				// time the menu opens.
				ChoiceRemember [MultiChoiceSelection] = true;
			}
			CurrentSection =  0;
			CurrentLine = 0;
			ToDialogueGetReady = false;
		}
	}

	void Dialogue () {
		// Brings the music back up to 0.5 at 1.2 per second, so from silence it takes about 0.4
		// seconds.
		if (BGMAudio.volume < 0.5f) {
			BGMAudio.volume += Time.deltaTime * 1.2f;
		} else {
			BGMAudio.volume = 0.5f;
		}

		// A finished fade is acknowledged here, so the dialogue, which only runs while the fader
		// reads 0, resumes at once.
		if (FaderScript.Phase == 2) {
			FaderScript.Phase = 0;
		}

		if (FaderScript.Phase == 0) {
			DLBox1.SetActive (true);
			DLBox2.SetActive (true);
			DLCanvas.SetActive (true);
			MultipleChoiceBox.SetActive (false);
			SelectionBoxObj.SetActive (false);

			MultiChoiceSelection = 0;

			// Marker lines are checked before any typing; each one switches mode and resets the
			// line and character state.
			CurrentLineTest = SplitSection [CurrentLine];

			if (CurrentLineTest.Contains ("xIDLE")) {
				CurrentMode = Modes.Idle;
				CurrentSection = 0;
				CurrentLine = 0;
				IdleTimer = 10f;
				ToMenuTimer = 2.5f;
				ThisAudio.pitch = 1f;
				PlaySound (true, 3);
			} else {
				// Each xPOINTIDLE adds a point; the fourth one loads the SetOff section instead of
				// going idle.
				if (CurrentLineTest.Contains ("xPOINTIDLE")) {
					PointsToLightFuse++;

					if (PointsToLightFuse >= 4) {
						CurrentMode = Modes.Dialogue;
						Section = (TextAsset)Resources.Load ("SetOff", typeof(TextAsset));
						LoadFile ();
						CurrentSection = 0;
						CurrentLine = 0;
					} else {
						CurrentMode = Modes.Idle;
						CurrentSection = 0;
						CurrentLine = 0;
						IdleTimer = 10f;
						ToMenuTimer = 2.5f;
						ThisAudio.pitch = 1f;
						PlaySound (true, 3);
					}
				} else {
					//Dialogue
					if (CurrentLineTest.Contains ("xDIALOGUE")) {
						CurrentMode = Modes.Dialogue;
						Section = (TextAsset)Resources.Load (SplitSection [CurrentLine + 1], typeof(TextAsset));
						LoadFile ();
						CurrentSection = 0;
						CurrentLine = 0;
					} else {
						//Multiple Choice
						if (CurrentLineTest.Contains ("xMULTIPLECHOICE")) {
							CurrentMode = Modes.MultipleChoice;

							CheckForChoices = false;

							if (SplitSection [CurrentLine + 1] == "PrimaryMultipleChoice") {
								CheckForChoices = true;
							}

							Section = (TextAsset)Resources.Load (SplitSection [CurrentLine + 1], typeof(TextAsset));
							LoadFile ();
							CurrentSection = 0;
							CurrentLine = 0;
						} else {
							//Light Fuse...
							if (CurrentLineTest.Contains ("xEXPLODE")) {
								CurrentMode = Modes.Explode;
								CurrentSection = 0;
								CurrentLine = 0;
							} else {
								//Proceed as per normal
								if (CurrentBit < SplitSection [CurrentLine].Length) {
									//Running
									TimerTick += Time.deltaTime * TimerTickVariable;
									// Each time the tick reaches 1, one more character is
									// revealed; at 35 per second a plain letter takes about 0.03
									// seconds.
									if (TimerTick >= 1f) {
										CurrentBit++;
										CurrentVoice = SplitSection [CurrentLine].Substring (0, CurrentBit);

										if (CurrentBit < SplitSection [CurrentLine].Length) {
											// CurrentChar is the next character to reveal, so its
											// kind sets the pause before it appears; at the end of
											// the line it keeps its last value.
											CurrentChar = SplitSection [CurrentLine].Substring (CurrentBit, 1);
										}

										if (!ThisAudio.isPlaying) {
											ThisAudio.clip = SFX [0];
											ThisAudio.Play ();
											ThisAudio.pitch = Random.Range (0.9f, 1f);
										}

										// Spaces and commas cut the blip and slow the rate to 25
										// and 20 per second; a period drops it to 5, a 0.2-second
										// pause.
										if (CurrentChar == " ") {
											ThisAudio.Stop ();
											TimerTickVariable = 25f;
										} else {
											if (CurrentChar == ",") {
												ThisAudio.Stop ();
												TimerTickVariable = 20f;
											} else {
												if (CurrentChar == ".") {
													TimerTickVariable = 5f;
												} else {
													TimerTickVariable = 35f;
												}
											}
										}
										TimerTick = 0f;
									}
								} else {
									if (CurrentLine < SplitSection.Length - 1) {
										if (Input.GetButtonDown ("Button1")) {
											NextLine = true;
										}
									}
								}

								if (NextLine) {
									CurrentBit = 0;
									TimerTick = 0f;
									CurrentLine++;
									NextLine = false;
									EyeTransformTarget = EyeTransformPositions [CurrentLine];
								}

								DialogueBox.text = SplitSection [CurrentLine].Substring (0, CurrentBit);
							}
						}
					}
				}
			}
		}
	}

	void Idle () {
		DLBox1.SetActive (false);
		DLBox2.SetActive (false);
		DLCanvas.SetActive (false);
		MultipleChoiceBox.SetActive (false);
		SelectionBoxObj.SetActive (false);

		EyeTransformTarget = EyeTransformReset;

		// IdleTimer counts down from 10, so in festival mode Button1 picks WakeUp only after ten
		// seconds of idling and TimeNotElapsed before that.
		if (IdleTimer > 0f) {
			IdleTimer -= Time.deltaTime;
		}

		if (FestivalManagerScript.FestivalMode) {
			if (Input.GetButtonDown ("Button1")) {
				CurrentMode = Modes.Dialogue;

				if (IdleTimer <= 0f) {
					Section = (TextAsset)Resources.Load ("WakeUp", typeof(TextAsset));
				} else {
					Section = (TextAsset)Resources.Load ("TimeNotElapsed", typeof(TextAsset));
				}

				LoadFile ();
				CurrentSection = 0;
				CurrentLine = 0;
			}
		} else {
			ToMenuTimer -= Time.deltaTime;

			// Music fades out over the last second of the 2.5-second countdown; at zero the fade
			// to black starts, and once it completes the desks take over with movement unlocked.
			if (ToMenuTimer <= 1f) {
				if (BGMAudio.volume > 0f) {
					BGMAudio.volume -= Time.deltaTime * 1.2f;
				} else {
					BGMAudio.volume = 0f;
				}
			}

			if (ToMenuTimer <= 0f) {
				FaderScript.ShowEye = true;
				FaderScript.FadeToBlack ();

				if (FaderScript.Phase == 2) {
					MDMenu.LockMovement = false;
					TheEyePartI.SetActive (false);
					MainDesks.SetActive (true);
				}
			}
		}
	}

	void Explode () {
		DLBox1.SetActive (false);
		DLBox2.SetActive (false);
		DLCanvas.SetActive (false);
		MultipleChoiceBox.SetActive (false);
		SelectionBoxObj.SetActive (false);

		EyeTransformTarget = EyeTransformExplode;
		// Enabling ExplodeSequence hands the rest of the sequence to its own Update; this method
		// runs every frame with the same result.
		ExplodeScript.enabled = true;
	
	}

	public void BackFromMenu () {
		CurrentMode = Modes.Dialogue;
		// LockMovement chooses the wake-up lines over the not-yet lines, and the fader is reset to
		// 0 so that the fade from black can start.
		if (MDMenu.LockMovement) {
			Section = (TextAsset)Resources.Load ("WakeUp", typeof(TextAsset));
		} else {
			Section = (TextAsset)Resources.Load ("TimeNotElapsed", typeof(TextAsset));
		
		}
		LoadFile ();
		CurrentSection = 0;
		CurrentLine = 0;
		FaderScript.Phase = 0;
		FaderScript.FadeFromBlack ();

	}
	
	// Update is called once per frame
	void Update () {
		switch (CurrentMode) {
		case Modes.Dialogue:
			Dialogue ();
			break;
		case Modes.MultipleChoice:
			MultipleChoice ();
			break;
		case Modes.Idle:
			Idle ();
			break;
		case Modes.Explode:
			Explode ();
			break;
		}

		//World Move
		EyeTransform.position = Vector3.Lerp (EyeTransform.position, EyeTransformTarget.position, Time.deltaTime * 0.8f);
		EyeTransform.rotation = Quaternion.Lerp (EyeTransform.rotation, EyeTransformTarget.rotation, Time.deltaTime * 0.8f);
	}
}
