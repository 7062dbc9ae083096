/*
 * Runs level 2 as a frame-by-frame state machine. Start stretches the full-screen GUI overlays to
 * the screen and matches the music to the global mute flag. It also shows the intro window with
 * GamePlay.StopGame set and loads saved data. Update then walks Steps through five attack rounds,
 * calling Create to configure spawner objects found by name. A round ends once every checked
 * spawner has reached its Count and the Enemys object has no children. After the last round it
 * records stars and the unlocked level and saves, then Win_Level drives WinSteps to fade in the
 * score window and reveal four score rows one at a time.
 */
using UnityEngine;

[System.Serializable]
public class Level_2 : MonoBehaviour {
	
	/// <summary>
	/// Set true after the last round. While true, Update runs the score-screen sequence instead of
	/// the waves, whatever GamePlay.StopGame holds. It is set back to false after the fourth score
	/// row appears.
	/// </summary>
	public bool Win_Level;
	/// <summary>
	/// Used only as the denominator of the PlayerRound label (for example "1/5"). The number of
	/// rounds is fixed by the Steps branches in Update, so changing this changes only the text.
	/// </summary>
	private int AttacksCount = 5;
	
	/// <summary>
	/// Wave state. 0 moves straight to 1, and 1 configures round 1. The even values 2 to 10 run a
	/// round until it is cleared. The odd values 3 to 9 wait for TimeToStart and then configure the
	/// next round. 11 finishes the level.
	/// </summary>
	private int Steps;
	/// <summary>
	/// Score-screen state: 0 sets up the window, 1 fades it in, and 2 reveals the rows one by one.
	/// </summary>
	private int WinSteps;
	/// <summary>
	/// An absolute Time.time deadline. It is shared by the pauses between rounds and the
	/// half-second spacing between score rows.
	/// </summary>
	private float TimeToStart;
	/// <summary>
	/// Latch that keeps a helicopter-count trigger from firing on every frame while CreatedNumber
	/// holds the same value. Steps 6 and 8 flip it back and forth to chain several triggers in
	/// order.
	/// </summary>
	private bool DontRepeat;
	/// <summary>
	/// Score row index from 1 to 4. It is joined into the child names "Row_" + RowNum and
	/// "Row_Value_" + RowNum.
	/// </summary>
	private int RowNum;
	/// <summary>
	/// Set to 2 in Start. It indexes PlayerScript.LevelStars and gives the level that gets unlocked
	/// (LevelNumber + 1).
	/// </summary>
	private int LevelNumber;
	
	public void Awake () {
	}

	/// <summary>
	/// Unity calls this once before the first Update. It prepares the HUD and overlays, resets the
	/// wave counters and leaves the game stopped behind the intro window.
	/// </summary>
	public void Start () {
		// The field is static, so it keeps its value from earlier play unless it is reset here.
		PlayerScript.AirAttackStart = false;
		GameObject.Find("Attack_Target").renderer.enabled = false;
	
		// Hub top
		var Height = (Screen.height * 272) / 4608;
		// Height is integer math. For example, 1080 * 272 / 4608 truncates to 63 pixels.
		// pixelInset is a Rect struct, so it has to be read, changed and written back for the
		// change to take effect.
		Rect ProgressRect = GameObject.Find("ActiveProgress").guiTexture.pixelInset;
		ProgressRect.height = Height;
		GameObject.Find("ActiveProgress").guiTexture.pixelInset = ProgressRect;
		
		// Hub
		int Width = (Screen.width);
		// Width and height are each set with a separate read-modify-write, which stretches
		// RPGScope to the full screen. The inset's x and y stay as they were.
		Rect RPGScopeRect = GameObject.Find("RPGScope").guiTexture.pixelInset;
		RPGScopeRect.width = Width;
		GameObject.Find("RPGScope").guiTexture.pixelInset = RPGScopeRect;
		
		Height = (Screen.height);
		RPGScopeRect = GameObject.Find("RPGScope").guiTexture.pixelInset;
		RPGScopeRect.height = Height;
		GameObject.Find("RPGScope").guiTexture.pixelInset = RPGScopeRect;
		
		// Died
		Width = (Screen.width);
		// The died, pause and score overlays are stretched to the screen the same way.
		Rect DiedWindowRect = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
        DiedWindowRect.width = Width;
        GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = DiedWindowRect;
		
		Height = (Screen.height);
        DiedWindowRect = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
        DiedWindowRect.height = Height;
        GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = DiedWindowRect;
		
		// Pause
		Width = (Screen.width);
		Rect WindowRect = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
        WindowRect.width = Width;
        GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = WindowRect;
		
		Height = (Screen.height);
        WindowRect = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
        WindowRect.height = Height;
        GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = WindowRect;
		
		// Upgrade
		Width = (Screen.width);
		// Score_window is sized here even though it is only enabled in the win sequence.
		WindowRect = GameObject.Find("Score_window").guiTexture.pixelInset;
        WindowRect.width = Width;
        GameObject.Find("Score_window").guiTexture.pixelInset = WindowRect;
		
		Height = (Screen.height);
        WindowRect = GameObject.Find("Score_window").guiTexture.pixelInset;
        WindowRect.height = Height;
        GameObject.Find("Score_window").guiTexture.pixelInset = WindowRect;
		
		// Check if music stop play
		if(!GamePlay.StopMusic) {
			// The button shows its MouseUp texture when music plays and its MouseDown texture when
			// GamePlay.StopMusic says it is off, so the button reflects the current state.
			GameObject.Find("MusicOn_Off").guiTexture.texture = GameObject.Find("MusicOn_Off").GetComponent<MenuItemNew>().ButtonTexture.MouseUp;
			GameObject.Find("Music_Level").audio.Play();
		} else {
			GameObject.Find("MusicOn_Off").guiTexture.texture = GameObject.Find("MusicOn_Off").GetComponent<MenuItemNew>().ButtonTexture.MouseDown;
			GameObject.Find("Music_Level").audio.Stop();
		}
		
		// The round counter starts at "1/" plus AttacksCount, and Update rewrites it at each later
		// round.
		GameObject.Find("PlayerRound").guiText.text = "1/" + AttacksCount;
		Steps = 0;
		WinSteps = 0;
		
		LevelNumber = 2;
		
		// Publishes the level number to the GamePlay component on GameManager.
		GameObject.Find("GameManager").GetComponent<GamePlay>().CurrentLevel = LevelNumber;
		
		// Start Hb
		Screen.showCursor = false;
		// The system cursor is hidden and the MouseCursor GUI texture is drawn in its place.
		Screen.lockCursor = false;
		GameObject.Find("MouseCursor").guiTexture.enabled = true;
		
		// Starting
		GameObject.Find("NewEnemy_Window").guiTexture.enabled = true;
		GameObject.Find("Image_Window").guiTexture.enabled = true;
		// The intro window and its OK button are shown. Setting StopGame keeps Update's wave logic
		// idle until the flag is cleared outside this class.
		GameObject.Find("OK_btn").guiTexture.enabled = true;
		GamePlay.StopGame = true;
		
		// Load Weapons
		GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<Save_Load_Game>().LoadData();
		
		// Set data
		GameObject.Find("PlayerHealth").guiText.text = PlayerScript.Life.ToString();
		GameObject.Find("PlayerArmor").guiText.text = PlayerScript.Armor.ToString();
	}
	
	/// <summary>
	/// Configures the CreateObjects component on the named object and then starts it. CreatedNumber
	/// is reset to 0 so that the completion checks in Update wait for this new batch. Calling
	/// Create again on a running spawner restarts it with the new settings. GameObject.Find returns
	/// null for a missing name, which would throw here.
	/// </summary>
	public void Create(string ObjectName, float StartTime, float CreatingTime, int Count, string CarryType, int CarryCount, int Spawn) {
		GameObject.Find(ObjectName).GetComponent<CreateObjects>().StartTime = StartTime;
		GameObject.Find(ObjectName).GetComponent<CreateObjects>().TimeToCreate = CreatingTime;
		GameObject.Find(ObjectName).GetComponent<CreateObjects>().Count = Count;
		GameObject.Find(ObjectName).GetComponent<CreateObjects>().CreatedNumber = 0;
		
		// "Car" and "Plane" both set the same two fields. Any other string, including "", leaves
		// SoilderCount and SpawnNum as they were from an earlier call.
		if(CarryType == "Car") {
			GameObject.Find(ObjectName).GetComponent<CreateObjects>().SoilderCount = CarryCount;
			GameObject.Find(ObjectName).GetComponent<CreateObjects>().SpawnNum = Spawn;
		} else if(CarryType == "Plane") {
			GameObject.Find(ObjectName).GetComponent<CreateObjects>().SoilderCount = CarryCount;
			GameObject.Find(ObjectName).GetComponent<CreateObjects>().SpawnNum = Spawn;
		}
		
		// StartCreating is set last, after every parameter is in place.
		GameObject.Find(ObjectName).GetComponent<CreateObjects>().StartCreating = true;
	}
	
	/// <summary>
	/// Called every frame. The waves advance only while neither StopGame nor Win_Level is set. The
	/// win branch runs even while StopGame is true, which Step 11 sets before starting it.
	/// </summary>
	public void Update () {
		// if Pause or Upgrade Is opened - stop game
		if(!GamePlay.StopGame && !Win_Level) {
			
			// Creating Elements 1
			if(Steps == 0) {
				// Step 0 only moves on, so round 1 is configured on the next unpaused frame.
				Steps = 1;
			} else if(Steps == 1) {
				// ------------- And Soilders
				
				// (name, StartCreatingTime, TimeToCreate, CountOfCreating, HavingObject, ObjectCount, Spawn : 1 - left, 2 - right, 3 - left to right)
				Create("Create_Stars_1", 10, 0, 1, "", 0, 0);
				Create("Create_Aids_1", 40, 0, 1, "", 0, 0);
				Create("Create_Soilders_1", 0, 4, 6, "", 0, 0);
				Create("Create_Soilders_2", 1, 5, 5, "", 0, 0);
				Create("Create_Car_Soilders_1", 0, 0, 1, "Car", 3, 1);
				Create("Create_Car_Soilders_2", 20, 0, 1, "Car", 2, 3);
				Create("Create_Helecopters_1", 30, 0, 1, "", 0, 0);
				
				// Moving to step 2 in the same frame makes these Create calls run only once.
				Steps = 2;
				
			} else if(Steps == 2) {
				// Create Tank
				if(!DontRepeat) {
					// Once the first helicopter exists, both car spawners are restarted with new
					// loads. Create resets their CreatedNumber, so the completion check also waits
					// for these cars. Without DontRepeat, this would restart them on every frame
					// while the helicopter count stays at 1.
					if(GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 1) {
						Create("Create_Car_Soilders_1", 0, 0, 1, "Car", 3, 2);
						Create("Create_Car_Soilders_2", 0, 0, 1, "Car", 5, 4);
						
						DontRepeat = true;
					}
				}
			
				// The round is cleared only when every listed spawner has CreatedNumber ≥ Count
				// and Enemys has no children left. Create_Aids_1 is not checked, so a round can
				// end before its aid item appears. Create_Helecopters_2 is only checked from step
				// 8, after round 4 configures it.
				if(GameObject.Find("Create_Soilders_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Soilders_1").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Soilders_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Soilders_2").GetComponent<CreateObjects>().Count &&
					
					GameObject.Find("Create_Car_Soilders_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Car_Soilders_1").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Car_Soilders_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Car_Soilders_2").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().Count &&
					
					GameObject.Find("Create_Stars_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Stars_1").GetComponent<CreateObjects>().Count &&
					
					GameObject.Find("Enemys").transform.childCount == 0) {
					
					Steps = 3;
					DontRepeat = false;
					// A 3-second pause before the next round. DontRepeat is cleared so the next
					// round's trigger can fire.
					TimeToStart = Time.time + 3;
				}
				
			} else if(Steps == 3) {
				if(Time.time >= TimeToStart) {
					// Round 2 configures five spawners and leaves Create_Stars_1 alone. Its
					// CreatedNumber still equals its Count, so the stars check passes immediately.
					GameObject.Find("PlayerRound").guiText.text = "2/" + AttacksCount;
				
					Steps = 4;
					// ------------- And Soilders 2
					Create("Create_Soilders_1", 5, 3.5f, 5, "", 0, 0);
					Create("Create_Soilders_2", 0, 5, 5, "", 0, 0);
					// With Count 2 and TimeToCreate 40, the two cars are created 40 apart.
					Create("Create_Car_Soilders_1", 0, 40, 2, "Car", 4, 1);
					Create("Create_Car_Soilders_2", 20, 50, 2, "Car", 4, 4);
					Create("Create_Helecopters_1", 25, 15, 2, "", 0, 0);
				}
			} else if(Steps == 4) {
				// Create Tank From Helicopter
				if(!DontRepeat) {
					// Same single-fire trigger as step 2, on the first helicopter of round 2.
					if(GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 1) {
						Create("Create_Car_Soilders_1", 2, 1, 1, "Car", 5, 1);
						Create("Create_Car_Soilders_2", 0, 1, 1, "Car", 5, 4);
						
						DontRepeat = true;
					}
				}
			
				if(GameObject.Find("Create_Soilders_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Soilders_1").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Soilders_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Soilders_2").GetComponent<CreateObjects>().Count &&
					
					GameObject.Find("Create_Car_Soilders_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Car_Soilders_1").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Car_Soilders_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Car_Soilders_2").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().Count &&
					
					GameObject.Find("Create_Stars_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Stars_1").GetComponent<CreateObjects>().Count &&
					
					GameObject.Find("Enemys").transform.childCount == 0) {
					
					Steps = 5;
					DontRepeat = false;
					TimeToStart = Time.time + 3;
				}
				
			} else if(Steps == 5) {
				if(Time.time >= TimeToStart) {
					GameObject.Find("PlayerRound").guiText.text = "3/" + AttacksCount;
				
					Steps = 6;
					
					// ------------- New Soilders 3
					Create("Create_Stars_1", Random.Range(10, 35), 0, 1, "", 0, 0);
					Create("Create_Soilders_1", 0, 5, 5, "", 0, 0);
					Create("Create_Car_Soilders_1", 0, 0, 1, "Car", 4, 1);
					Create("Create_Car_Soilders_2", 5, 0, 1, "Car", 4, 4);
					Create("Create_Helecopters_1", 0, 25, 3, "", 0, 0);
				}
			} else if(Steps == 6) {
				// Create First Tank
				if(!DontRepeat) {
					// Round 3 has three helicopters. The second one restarts both car spawners and
					// Create_Soilders_1.
					if(GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 2) {
						Create("Create_Car_Soilders_1", 0, 1, 1, "Car", 3, 2);
						Create("Create_Car_Soilders_2", 5, 1, 1, "Car", 5, 3);
						Create("Create_Soilders_1", 0, 2, 5, "", 0, 0);
						
						DontRepeat = true;
					}
					
				}
				
				// This fires on the third helicopter, and only after the second-helicopter batch
				// has set DontRepeat. Clearing DontRepeat afterwards does not refire the first
				// block, because CreatedNumber is now 3, not 2.
				if(DontRepeat && GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 3) {
					Create("Create_Soilders_1", 0, 2, 5, "", 0, 0);
					Create("Create_Soilders_2", 0, 2, 5, "", 0, 0);
					Create("Create_Car_Soilders_1", 5, 1, 1, "Car", 3, 3);
					
					DontRepeat = false;
				}
			
				if(GameObject.Find("Create_Soilders_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Soilders_1").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Soilders_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Soilders_2").GetComponent<CreateObjects>().Count &&
					
					GameObject.Find("Create_Car_Soilders_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Car_Soilders_1").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Car_Soilders_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Car_Soilders_2").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().Count &&
					
					GameObject.Find("Create_Stars_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Stars_1").GetComponent<CreateObjects>().Count &&
					
					GameObject.Find("Enemys").transform.childCount == 0) {
					
					Steps = 7;
					DontRepeat = false;
					// This round uses a shorter pause of 2 seconds.
					TimeToStart = Time.time + 2;
				}
				
			} else if(Steps == 7) {
				if(Time.time >= TimeToStart) {
					GameObject.Find("PlayerRound").guiText.text = "4/" + AttacksCount;
				
					Steps = 8;
					
					// ------------- And Soilders 4
					Create("Create_Soilders_1", 2, 5, 4, "", 0, 0);
					Create("Create_Soilders_2", 0, 10, 5, "", 0, 0);
					Create("Create_Car_Soilders_1", 0, 20, 2, "Car", 4, 1);
					Create("Create_Car_Soilders_2", 0, 25, 2, "Car", 3, 3);
					Create("Create_Helecopters_1", 5, 25, 4, "", 0, 0);
					// Create_Helecopters_2 is used for the first time and joins the completion
					// check in step 8.
					Create("Create_Helecopters_2", 0, 15, 2, "", 0, 0);
				}
			} else if(Steps == 8) {
				// Create First Tank
				if(!DontRepeat) {
					// Round 4 chains three triggers on Create_Helecopters_1 reaching 2, 3 and 4.
					// DontRepeat goes true, then false, then true, so each trigger fires once and
					// only in that order.
					if(GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 2) {
						Create("Create_Car_Soilders_1", 0, 15, 2, "Car", 3, 2);
						Create("Create_Car_Soilders_2", 5, 5, 1, "Car", 3, 4);
						Create("Create_Soilders_2", 0, 10, 4, "", 0, 0);
						
						DontRepeat = true;
					}
					
				}
				
				// This needs DontRepeat to be true, so it cannot run before the second-helicopter
				// batch.
				if(DontRepeat && GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 3) {
					Create("Create_Soilders_1", 0, 5, 3, "", 0, 0);
					Create("Create_Soilders_2", 5, 3, 4, "", 0, 0);
					Create("Create_Car_Soilders_1", 5, 5, 1, "Car", 3, 2);
					Create("Create_Car_Soilders_2", 10, 5, 1, "Car", 3, 4);
					
					DontRepeat = false;
				}
				
				// This needs DontRepeat to be false, which only the third-helicopter block sets by
				// that point. Setting DontRepeat true afterwards keeps this block from refiring
				// while the count stays at 4.
				if(!DontRepeat && GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 4) {
					Create("Create_Car_Soilders_1", 0, 15, 1, "Car", 4, 1);
					Create("Create_Car_Soilders_2", 10, 25, 1, "Car", 4, 3);
					
					Create("Create_Soilders_1", 5, 5, 5, "", 0, 0);
					Create("Create_Soilders_2", 0, 5, 5, "", 0, 0);
					
					DontRepeat = true;
				}
			
				// The same clear check as before, now also covering Create_Helecopters_2.
				if(GameObject.Find("Create_Soilders_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Soilders_1").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Soilders_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Soilders_2").GetComponent<CreateObjects>().Count &&
					
					GameObject.Find("Create_Car_Soilders_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Car_Soilders_1").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Car_Soilders_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Car_Soilders_2").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Helecopters_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Helecopters_2").GetComponent<CreateObjects>().Count &&
					
					
					GameObject.Find("Create_Stars_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Stars_1").GetComponent<CreateObjects>().Count &&
					
					GameObject.Find("Enemys").transform.childCount == 0) {
					
					Steps = 9;
					DontRepeat = false;
					TimeToStart = Time.time + 3;
				}
				
			} else if(Steps == 9) {
				if(Time.time >= TimeToStart) {
					GameObject.Find("PlayerRound").guiText.text = "5/" + AttacksCount;
				
					Steps = 10;
					
					// ------------- And Soilders 5
					Create("Create_Stars_1", Random.Range(10, 20), 0, 1, "", 0, 0);
					Create("Create_Aids_1", Random.Range(40, 60), 1, 1, "", 0, 0);
					Create("Create_Soilders_1", 2, 5, 5, "", 0, 0);
					Create("Create_Soilders_2", 0, 10, 5, "", 0, 0);
					Create("Create_Car_Soilders_1", 0, 20, 2, "Car", 3, 1);
					Create("Create_Car_Soilders_2", 10, 25, 3, "Car", 3, 3);
					Create("Create_Helecopters_1", 10, 25, 3, "", 0, 0);
					Create("Create_Helecopters_2", 0, 30, 3, "", 0, 0);
				}
			} else if(Steps == 10) {
				if(!DontRepeat) {
					// On the second helicopter, both soldier spawners and the second car spawner
					// are restarted.
					if(GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 2) {
						Create("Create_Soilders_1", 0, 4, 3, "", 0, 0);
						Create("Create_Soilders_2", 5, 4, 3, "", 0, 0);
						Create("Create_Car_Soilders_2", 10, 5, 1, "Car", 3, 4);
						
						DontRepeat = true;
					}
					
				}
				
				// On the third and last helicopter (Count 3), more units are added. Clearing
				// DontRepeat is harmless because the count no longer matches 2.
				if(DontRepeat && GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 3) {
					Create("Create_Car_Soilders_1", 0, 15, 1, "Car", 3, 1);
					Create("Create_Soilders_2", 0, 5, 5, "", 0, 0);
					
					DontRepeat = false;
				}
				
			
				if(GameObject.Find("Create_Soilders_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Soilders_1").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Soilders_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Soilders_2").GetComponent<CreateObjects>().Count &&
					
					GameObject.Find("Create_Car_Soilders_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Car_Soilders_1").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Car_Soilders_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Car_Soilders_2").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Helecopters_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Helecopters_2").GetComponent<CreateObjects>().Count &&
					
					GameObject.Find("Create_Stars_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Stars_1").GetComponent<CreateObjects>().Count &&
					
					GameObject.Find("Enemys").transform.childCount == 0) {
					// Every round is cleared. Step 11 waits 3 seconds and then ends the level.
					Steps = 11;
					DontRepeat = false;
					TimeToStart = Time.time + 3;
				}
			} else if(Steps == 11) {
				if(Time.time >= TimeToStart) {
					// STOP
					Steps = 0;
					DontRepeat = false;
					// From the next frame on, Update takes the win branch.
					Win_Level = true;
					
					//Game Win
					GameObject.Find("PlayerCamera").camera.enabled = true;
					GameObject.Find("Camera_Plane").camera.enabled = false;
				
					// Stop Game
					GamePlay.StopGame = true;
					
					// Load Data
					GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<Save_Load_Game>().LoadData();
					
					// STARS Caunter
					int Count = GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<PlayerScript>().Stars;
					// Only improvements count. For example, a best of 1 and 3 stars now adds 2 to
					// AllStars and stores 3. A best of 3 and 1 star now adds 0 and keeps 3.
					int CountBefore = System.Convert.ToInt32(PlayerScript.LevelStars[LevelNumber]);
					if(Count > CountBefore) {
						Count = Count - CountBefore;
						// Set Max value or count
						PlayerScript.LevelStars[LevelNumber] = GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<PlayerScript>().Stars;
					} else Count = 0;
					PlayerScript.AllStars += Count;
					
					// Unlocks level 3 unless a higher level is already open.
					if(PlayerScript.OpendLevel_Number < LevelNumber + 1)
						PlayerScript.OpendLevel_Number = LevelNumber + 1;
					
					// Save Data
					GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<Save_Load_Game>().SaveData();
					
				}
			}
		} else if(Win_Level) {
			// Step 0 of the score screen. Alpha is set to 0 before each texture is enabled, so
			// none of them appears at its earlier alpha for a frame.
			if(WinSteps == 0) {
				Screen.lockCursor = false;
				GameObject.Find("MouseCursor").guiTexture.enabled = true;
				
				GameObject.Find("Score_window").audio.Play();
				Color ScoreColor = GameObject.Find("Score_window").guiTexture.color;
				ScoreColor.a = 0;
				GameObject.Find("Score_window").guiTexture.color = ScoreColor;
				Color NextColor = GameObject.Find("Next_Level").guiTexture.color;
				NextColor.a = 0;
				GameObject.Find("Next_Level").guiTexture.color = NextColor;
				Color UpgradeColor = GameObject.Find("Upgrade_Level").guiTexture.color;
				UpgradeColor.a = 0;
				GameObject.Find("Upgrade_Level").guiTexture.color = UpgradeColor;
				Color RepeatColor = GameObject.Find("Repeat_Level").guiTexture.color;
				RepeatColor.a = 0;
				GameObject.Find("Repeat_Level").guiTexture.color = RepeatColor;
				
				GameObject.Find("Score_window").guiTexture.enabled = true;
				GameObject.Find("Next_Level").guiTexture.enabled = true;
				GameObject.Find("Upgrade_Level").guiTexture.enabled = true;
				GameObject.Find("Repeat_Level").guiTexture.enabled = true;
				
				// Set guiText for score
				GameObject.Find("Row_Value_1").guiText.text = GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<PlayerScript>().SoildersKilled.ToString();
				GameObject.Find("Row_Value_2").guiText.text = GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<PlayerScript>().CarsKilled.ToString();
				GameObject.Find("Row_Value_3").guiText.text = GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<PlayerScript>().AirplanesKilled.ToString();
				GameObject.Find("Row_Value_4").guiText.text = GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<PlayerScript>().Stars.ToString();
				
				WinSteps = 1;
				
			} else if(WinSteps == 1) {
				// Alpha show
				if(GameObject.Find("Score_window").guiTexture.color.a < .5f) {
					Color ScoreColor = GameObject.Find("Score_window").guiTexture.color;
					ScoreColor.a += 0.05f;
					GameObject.Find("Score_window").guiTexture.color = ScoreColor;
					Color NextColor = GameObject.Find("Next_Level").guiTexture.color;
					NextColor.a += 0.05f;
					GameObject.Find("Next_Level").guiTexture.color = NextColor;
					Color UpgradeColor = GameObject.Find("Upgrade_Level").guiTexture.color;
					UpgradeColor.a += 0.05f;
					GameObject.Find("Upgrade_Level").guiTexture.color = UpgradeColor;
					Color RepeatColor = GameObject.Find("Repeat_Level").guiTexture.color;
					RepeatColor.a += 0.05f;
					GameObject.Find("Repeat_Level").guiTexture.color = RepeatColor;
				} else {
					// Half a second passes before the first row is revealed.
					TimeToStart = Time.time + 0.5f;
					WinSteps = 2;
					RowNum = 1;
				}
			} else if(WinSteps == 2) {
				if(Time.time >= TimeToStart) {
					// Rows are found as children of Scores_Items by name, so each of the four rows
					// needs both a Row_N texture and a Row_Value_N text.
					GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).guiTexture.enabled = true;
					GameObject.Find("Scores_Items").transform.Find("Row_Value_" + RowNum).guiText.enabled = true;
					GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).audio.Play();
					
					// After row 4, Win_Level is cleared. With StopGame still true, Update then
					// does nothing until another script changes those flags.
					if(RowNum >= 4) {
						WinSteps = 0;
						Win_Level = false;
					} else {
						RowNum += 1;
						TimeToStart = Time.time + 0.5f;
					}
					
					
				}
			}
			
		}
	}
}
