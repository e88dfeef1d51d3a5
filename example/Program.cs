// Hosts the opening of the game: the content warning, the shared fader and the intro, built in code
// and wired as the scene would wire them, run by the stand-in's player loop at 60 frames a second.
// Each line of standard input is one second of play; a line that names a button (Button1, Button2)
// presses it at the start of that second. After each line it prints what the player would see.
using System;
using UnityEngine;
using UnityEngine.UI;

var fader = new GameObject ("Fader").AddComponent<FaderOverarchingScript> ();
fader.ThisMaterial = new Material (Shader.Find ("Unlit/Transparent"));
fader.BackDrop = new Texture2D (1, 1);
fader.TexSwap = fader.gameObject.AddComponent<TextureSwapAnimatorNew> ();
fader.TexSwap.ThisMaterial = fader.ThisMaterial;
fader.TexSwap.frames = new[] { new Texture2D (1, 1), new Texture2D (1, 1) };

var intro = new GameObject ("Intro").AddComponent<IntroScript> ();
intro.gameObject.SetActive (false);
intro.thisObj = intro.gameObject;
intro.FaderScript = fader;
intro.Fader1 = new GameObject ("Intro fader 1");
intro.Fader2 = new GameObject ("Intro fader 2");
intro.Speed = 1f;
intro.Part1 = new GameObject ("Part1");
intro.Part1.SetActive (false);

var warning = new GameObject ("Content warning").AddComponent<ContentWarningScript> ();
warning.CWObject = warning.gameObject;
warning.FaderScript = fader;
warning.GameIntro = intro.gameObject;
warning.OptionsText = new GameObject ("Options");
warning.OptionsText.transform.SetParent (warning.transform, false);
warning.OptionsText.SetActive (false);
warning.SubtitlesOptions = new GameObject ("Subtitles option").AddComponent<Text> ();
warning.SubtitlesOptions.transform.SetParent (warning.OptionsText.transform, false);
warning.SubtitlesOptions.text = "Press X - Subtitles OFF";
warning.Subtitles = new GameObject[3];
for (int i = 0; i < 3; i++) {
	warning.Subtitles [i] = new GameObject ("Subtitles " + i);
	warning.Subtitles [i].SetActive (false);
}

string OnOff (GameObject go) => go.activeInHierarchy ? "on" : "off";
int seconds = 0;
string line;
while (!Player.HasQuit && (line = Console.ReadLine ()) != null) {
	if (line.Trim ().Length > 0) Input.PressButton (line.Trim ());
	for (int frame = 0; frame < 60; frame++) Player.Step (1f / 60f);
	seconds++;
	Console.WriteLine ($"{seconds,3}s  warning {OnOff (warning.CWObject)}  options {OnOff (warning.OptionsText)}  intro {OnOff (intro.gameObject)}  Part1 {OnOff (intro.Part1)}  '{warning.SubtitlesOptions.text}'  fader phase {fader.Phase} alpha {fader.Alpha:0.00}");
}
