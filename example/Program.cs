// The game's start on the engine stand-in: plays the host's part for the opening scene, building its one
// object in place of Unity's scene file, and runs frames until the game asks for the main menu.
// The save goes where PLAYERPREFS_PATH points (else playerprefs.txt here).
using System;
using StandIn;
using UnityEngine;

Host.Reset();
var logo = new GameObject("Logo");
logo.AddComponent<GUITexture>();
logo.AddComponent<Logo_Script>();
logo.AddComponent<Save_Load_Game>();
while (Host.LevelsLoaded.Count == 0 && Host.FrameCount < 100000) Host.Frame();
Console.WriteLine($"frame {Host.FrameCount}, time {Time.time:F2} s: the game asks for level \"{Application.loadedLevelName}\"");
Console.WriteLine($"loaded: Life {PlayerScript.Life}, Armor {PlayerScript.Armor}, Medical {PlayerScript.Medical}");
Console.WriteLine($"save now holds: Life {PlayerPrefs.GetInt("Life")}, Armor {PlayerPrefs.GetInt("Armor")}, Medical {PlayerPrefs.GetInt("Medical")}");
