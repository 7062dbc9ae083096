/*
 * Runs level six as a sequence of six enemy waves, followed by an animated score screen. Start
 * stretches the full-screen GUI overlays to the screen size and sets the music toggle. It also
 * shows the new-enemy window, sets GamePlay.StopGame and loads saved data. While the game is
 * neither stopped nor won, Update steps through Steps: each wave configures CreateObjects spawners
 * through Create, then waits for CheckAllEnemiesDied and a short delay before the next wave. After
 * the last wave it saves stars and the unlocked level and sets Win_Level, which switches Update to
 * the WinSteps sequence that fades in the score window and reveals five rows.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Level_6 : MonoBehaviour {
	/// <summary>
	/// Set true when the last wave finishes; while it is true, Update runs the score-screen
	/// sequence instead of waves, and it goes back to false once the fifth row is shown.
	/// </summary>
	public bool Win_Level;
	
	/// <summary>
	/// Used only as the denominator of the PlayerRound label, e.g. "3/6"; the real number of waves
	/// is fixed by the Steps branches in Update.
	/// </summary>
	int AttacksCount = 6;
	/// <summary>
	/// Wave state: 0 and 1 start the first wave, even values 2 to 12 wait for the field to clear,
	/// odd values 3 to 11 wait for TimeToStart and launch the next wave, and 13 ends the level.
	/// </summary>
	int Steps;
	/// <summary>
	/// Score-screen state: 0 prepares the window, 1 fades it in, 2 reveals the rows one by one.
	/// </summary>
	int WinSteps;
	/// <summary>
	/// A Time.time deadline shared by both state machines: the pause between waves and the
	/// half-second gap between score rows.
	/// </summary>
	float TimeToStart;
	bool DontRepeat;
	/// <summary>
	/// Index, from 1 to 5, of the score row to reveal next in WinSteps 2.
	/// </summary>
	int RowNum;
	
	/// <summary>
	/// Set to 6 in Start; it indexes PlayerScript.LevelStars and determines which level is unlocked
	/// on a win.
	/// </summary>
	int LevelNumber;
	
	public virtual void Awake (){
	}
	public virtual void Start (){
		PlayerScript.AirAttackStart = false;
		GameObject.Find("Attack_Target").renderer.enabled = false;
		
		// pixelInset is a Rect struct, so it must be read, changed and written back; changing a
		// field of the returned copy alone would leave the texture unchanged.
		Rect progressInset = GameObject.Find("ActiveProgress").guiTexture.pixelInset;
		progressInset.height = 75;
		GameObject.Find("ActiveProgress").guiTexture.pixelInset = progressInset;
		Rect scopeInset = GameObject.Find("RPGScope").guiTexture.pixelInset;
		scopeInset.width = Screen.width;
		GameObject.Find("RPGScope").guiTexture.pixelInset = scopeInset;
		// Width and height are each set in a separate read-modify-write round trip, re-reading the
		// inset written just before.
		scopeInset = GameObject.Find("RPGScope").guiTexture.pixelInset;
		scopeInset.height = Screen.height;
		GameObject.Find("RPGScope").guiTexture.pixelInset = scopeInset;
		Rect diedScreenInset = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		diedScreenInset.width = Screen.width;
		GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = diedScreenInset;
		diedScreenInset = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		diedScreenInset.height = Screen.height;
		GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = diedScreenInset;
		Rect pauseScreenInset = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		pauseScreenInset.width = Screen.width;
		GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = pauseScreenInset;
		pauseScreenInset = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		pauseScreenInset.height = Screen.height;
		GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = pauseScreenInset;
		Rect scoreWindowInset = GameObject.Find("Score_window").guiTexture.pixelInset;
		scoreWindowInset.width = Screen.width;
		GameObject.Find("Score_window").guiTexture.pixelInset = scoreWindowInset;
		scoreWindowInset = GameObject.Find("Score_window").guiTexture.pixelInset;
		scoreWindowInset.height = Screen.height;
		GameObject.Find("Score_window").guiTexture.pixelInset = scoreWindowInset;
		
		// The toggle texture reflects GamePlay.StopMusic: MouseUp with music playing, MouseDown
		// with it stopped.
		if ( ! GamePlay.StopMusic) {
			GameObject.Find("MusicOn_Off").guiTexture.texture = ((MenuItemNew)GameObject.Find("MusicOn_Off").GetComponent(typeof(MenuItemNew))).ButtonTexture.MouseUp;
			GameObject.Find("Music_Level").audio.Play();
		} else {
			GameObject.Find("MusicOn_Off").guiTexture.texture = ((MenuItemNew)GameObject.Find("MusicOn_Off").GetComponent(typeof(MenuItemNew))).ButtonTexture.MouseDown;
			GameObject.Find("Music_Level").audio.Stop();
		}
		GameObject.Find("PlayerRound").guiText.text = "1/" + AttacksCount;
		Steps = WinSteps = 0;
		LevelNumber = 6;
		
		((GamePlay)GameObject.Find("GameManager").GetComponent(typeof(GamePlay))).CurrentLevel = LevelNumber;
		// The system cursor is hidden and the MouseCursor texture is shown in its place.
		Screen.showCursor = false;
		Screen.lockCursor = false;
		GameObject.Find("MouseCursor").guiTexture.enabled = true;
		GameObject.Find("NewEnemy_Window").guiTexture.enabled = true;
		GameObject.Find("Image_Window").guiTexture.enabled = true;
		GameObject.Find("OK_btn").guiTexture.enabled = true;
		// Update advances no waves while GamePlay.StopGame is true, so the level stays paused here
		// with the new-enemy window and OK button visible.
		GamePlay.StopGame = true;
		((Save_Load_Game)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).LoadData();
		GameObject.Find("PlayerHealth").guiText.text = PlayerScript.Life.ToString();
		GameObject.Find("PlayerArmor").guiText.text = PlayerScript.Armor.ToString();
	}
	/// <summary>
	/// Configures the CreateObjects spawner on the named object and starts it. CreatedNumber is
	/// reset to 0 so CheckAllEnemiesDied treats the spawner as unfinished again. StartCreating is
	/// set last, after every other setting. For example, Create("Create_Boat_2", 5, 5, 5, "Boat",
	/// 1, 2) gives StartTime 5, TimeToCreate 5, Count 5, SoilderCount 1 and SpawnNum 2.
	/// </summary>
	public virtual void Create (string ObjectName , float StartTime , float CreatingTime , int Count , string CarryType , int CarryCount , int Spawn ){
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).StartTime = StartTime;
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).TimeToCreate = CreatingTime;
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).Count = Count;
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).CreatedNumber = 0;
		// Carry count and spawn number are written only for the Car, Plane and Boat types; with an
		// empty CarryType the spawner keeps whatever values it already had.
		if (CarryType == "Car" || CarryType == "Plane" || CarryType == "Boat") {
			((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).SoilderCount = CarryCount;
			((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).SpawnNum = Spawn;
		}
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).StartCreating = true;
	}
	/// <summary>
	/// True only when all fourteen listed spawners have CreatedNumber at least Count and the Enemys
	/// object has no children left. Because Create_Stars_1 is in the list, a wave also waits until
	/// its delayed star has been created. Create_Aids_1 is not checked.
	/// </summary>
	public virtual bool CheckAllEnemiesDied (){
		return ((CreateObjects)GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects))).Count
		&& ((CreateObjects)GameObject.Find("Create_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Soilders_2").GetComponent(typeof(CreateObjects))).Count
		&& ((CreateObjects)GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects))).Count
		&& ((CreateObjects)GameObject.Find("Create_Car_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Car_Soilders_2").GetComponent(typeof(CreateObjects))).Count
		&& ((CreateObjects)GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects))).Count
		&& ((CreateObjects)GameObject.Find("Create_Helecopters_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopters_2").GetComponent(typeof(CreateObjects))).Count
		&& ((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_1").GetComponent(typeof(CreateObjects))).Count
		&& ((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_2").GetComponent(typeof(CreateObjects))).Count
		&& ((CreateObjects)GameObject.Find("Create_Tanks_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Tanks_1").GetComponent(typeof(CreateObjects))).Count
		&& ((CreateObjects)GameObject.Find("Create_Tanks_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Tanks_2").GetComponent(typeof(CreateObjects))).Count
		&& ((CreateObjects)GameObject.Find("Create_Boat_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Boat_1").GetComponent(typeof(CreateObjects))).Count
		&& ((CreateObjects)GameObject.Find("Create_Boat_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Boat_2").GetComponent(typeof(CreateObjects))).Count
		&& ((CreateObjects)GameObject.Find("Create_Boat_3").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Boat_3").GetComponent(typeof(CreateObjects))).Count
		&& ((CreateObjects)GameObject.Find("Create_Stars_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Stars_1").GetComponent(typeof(CreateObjects))).Count
		&& GameObject.Find("Enemys").transform.childCount == 0;
	}
	public virtual void Update (){
		// Both flags are plain bools, so the non-short-circuit & gives the same result as &&.
		// Because of the else-if, the score sequence still runs after step 13 sets StopGame back
		// to true.
		if ( ! GamePlay.StopGame & ! Win_Level) {
			// Step 0 only advances, so the first wave is configured one frame later.
			if (Steps == 0) {
				Steps = 1;
			} else if (Steps == 1) {
				// Wave one: three helicopters from two spawners and fourteen boats (5 + 5 + 4)
				// from three spawners, each boat carrying one soldier.
				Create("Create_Helecopters_1", 20f, 15f, 2, string.Empty, 0, 0);
				Create("Create_Helecopters_2", 20f, 10f, 1, string.Empty, 0, 0);
				Create("Create_Boat_1", 0f, 10f, 5, "Boat", 1, 1);
				Create("Create_Boat_2", 5f, 5f, 5, "Boat", 1, 2);
				Create("Create_Boat_3", 10f, 10f, 4, "Boat", 1, 3);
				Steps = 2;
			} else if (Steps == 2) {
				// Once every spawner has finished and the field is empty, the next wave is
				// scheduled three seconds later.
				if (CheckAllEnemiesDied()) {
					Steps = 3;
					DontRepeat = false;
					TimeToStart = (Time.time + 3f);
				}
			} else if (Steps == 3) {
				if (Time.time >= TimeToStart) {
					GameObject.Find("PlayerRound").guiText.text = "2/" + AttacksCount;
					Steps = 4;
					// With int arguments Random.Range uses its integer overload, so the star's
					// start delay is a whole number from 10 to 39.
					Create("Create_Stars_1", UnityEngine.Random.Range(10, 40), 0f, 1, string.Empty, 0, 0);
					Create("Create_Helecopters_1", 5f, 15f, 4, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 0f, 10f, 4, string.Empty, 0, 0);
					Create("Create_Boat_1", 0f, 10f, 5, "Boat", 1, 1);
					Create("Create_Boat_2", 5f, 15f, 5, "Boat", 1, 2);
					Create("Create_Boat_3", 10f, 15f, 3, "Boat", 1, 3);
				}
			} else if (Steps == 4) {
				if (CheckAllEnemiesDied()) {
					Steps = 5;
					DontRepeat = false;
					TimeToStart = (Time.time + 3f);
				}
			} else if (Steps == 5) {
				if (Time.time >= TimeToStart) {
					GameObject.Find("PlayerRound").guiText.text = "3/" + AttacksCount;
					Steps = 6;
					Create("Create_Helecopters_1", 5f, 15f, 4, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 0f, 10f, 4, string.Empty, 0, 0);
					// Wave three adds helicopter-borne soldiers: three carriers with the "Plane"
					// type, each holding three soldiers, at spawn point 1.
					Create("Create_Helecopter_Soilders_1", 0f, 20f, 3, "Plane", 3, 1);
					Create("Create_Boat_1", 0f, 10f, 5, "Boat", 1, 1);
					Create("Create_Boat_2", 5f, 15f, 5, "Boat", 1, 2);
					Create("Create_Boat_3", 10f, 20f, 4, "Boat", 1, 3);
				}
			} else if (Steps == 6) {
				if (CheckAllEnemiesDied()) {
					Steps = 7;
					DontRepeat = false;
					// The pause before wave four is two seconds, not the three used between the
					// other waves.
					TimeToStart = (Time.time + 2f);
				}
			} else if (Steps == 7) {
				if (Time.time >= TimeToStart) {
					GameObject.Find("PlayerRound").guiText.text = "4/" + AttacksCount;
					Steps = 8;
					Create("Create_Stars_1", UnityEngine.Random.Range(10, 40), 0f, 1, string.Empty, 0, 0);
					// The aid item starts with no delay and is not part of CheckAllEnemiesDied, so
					// it never holds up the wave's end.
					Create("Create_Aids_1", 0f, 0f, 1, string.Empty, 0, 0);
					Create("Create_Helecopters_1", 5f, 12f, 5, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 0f, 8f, 5, string.Empty, 0, 0);
					Create("Create_Helecopter_Soilders_1", 0f, 16f, 4, "Plane", 5, 1);
					Create("Create_Boat_1", 0f, 10f, 6, "Boat", 1, 1);
					Create("Create_Boat_2", 5f, 15f, 6, "Boat", 1, 2);
					Create("Create_Boat_3", 10f, 10f, 6, "Boat", 1, 3);
				}
			} else if (Steps == 8) {
				if (CheckAllEnemiesDied()) {
					Steps = 9;
					DontRepeat = false;
					TimeToStart = (Time.time + 3f);
				}
			} else if (Steps == 9) {
				if (Time.time >= TimeToStart) {
					GameObject.Find("PlayerRound").guiText.text = "5/" + AttacksCount;
					Steps = 10;
					Create("Create_Helecopters_1", 5f, 20f, 5, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 0f, 20f, 5, string.Empty, 0, 0);
					Create("Create_Helecopter_Soilders_1", 0f, 20f, 3, "Plane", 4, 1);
					// Wave five is the first to use the second helicopter-soldier spawner,
					// starting ten seconds in.
					Create("Create_Helecopter_Soilders_2", 10f, 15f, 2, "Plane", 4, 2);
					Create("Create_Boat_1", 0f, 10f, 7, "Boat", 1, 1);
					Create("Create_Boat_2", 5f, 10f, 7, "Boat", 1, 2);
					Create("Create_Boat_3", 10f, 10f, 7, "Boat", 1, 3);
				}
			} else if (Steps == 10) {
				if (CheckAllEnemiesDied()) {
					Steps = 11;
					DontRepeat = false;
					TimeToStart = (Time.time + 3f);
				}
			} else if (Steps == 11) {
				if (Time.time >= TimeToStart) {
					GameObject.Find("PlayerRound").guiText.text = "6/" + AttacksCount;
					Steps = 12;
					// In the last wave the star delay widens to 10 to 59 and the aid delay is
					// random from 0 to 49.
					Create("Create_Stars_1", UnityEngine.Random.Range(10, 60), 0f, 1, string.Empty, 0, 0);
					Create("Create_Aids_1", UnityEngine.Random.Range(0, 50), 0f, 1, string.Empty, 0, 0);
					Create("Create_Helecopters_1", 10f, 25f, 4, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 0f, 20f, 4, string.Empty, 0, 0);
					Create("Create_Helecopter_Soilders_1", 0f, 25f, 4, "Plane", 4, 1);
					Create("Create_Helecopter_Soilders_2", 5f, 30f, 3, "Plane", 4, 2);
					Create("Create_Boat_1", 0f, 10f, 6, "Boat", 1, 1);
					Create("Create_Boat_2", 5f, 10f, 6, "Boat", 1, 2);
					Create("Create_Boat_3", 10f, 10f, 6, "Boat", 1, 3);
				}
			} else if (Steps == 12) {
				if (CheckAllEnemiesDied()) {
					Steps = 13;
					DontRepeat = false;
					TimeToStart = (Time.time + 3f);
				}
			} else if (Steps == 13) {
				if (Time.time >= TimeToStart) {
					// Steps returns to 0, so if both StopGame and Win_Level were later cleared,
					// Update would start again from wave one.
					Steps = 0;
					DontRepeat = false;
					Win_Level = true;
					// Control goes back to the player camera from the plane camera for the score
					// screen.
					GameObject.Find("PlayerCamera").camera.enabled = true;
					GameObject.Find("Camera_Plane").camera.enabled = false;
					GamePlay.StopGame = true;
					((Save_Load_Game)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).LoadData();
					
					// Only an improvement over the best stored result counts. Example: a previous
					// best of 2 with 5 earned stores 5 in LevelStars[6] and adds 3 to AllStars;
					// earning 2 or fewer adds 0 and keeps the old best.
					int earnedStars = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars;
					int previousStars = (int)PlayerScript.LevelStars[LevelNumber];
					if (earnedStars > previousStars) {
						earnedStars -= previousStars;
						PlayerScript.LevelStars[LevelNumber] = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars;
					} else {
						earnedStars = 0;
					}
					PlayerScript.AllStars += earnedStars;
					// The unlocked level only ever rises, so replaying level six never lowers it;
					// SaveData then writes the updated stars and level.
					if (PlayerScript.OpendLevel_Number < (LevelNumber + 1))
						PlayerScript.OpendLevel_Number = LevelNumber + 1;
					((Save_Load_Game)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).SaveData();
				}
			}
		} else if (Win_Level) {
			// All four textures are set to zero alpha before being enabled so they fade in from
			// invisible. The row value texts are filled now but only enabled one by one in
			// WinSteps 2.
			if (WinSteps == 0) {
				Screen.lockCursor = false;
				GameObject.Find("MouseCursor").guiTexture.enabled = true;
				GameObject.Find("Score_window").audio.Play();
				
				Color scoreWindowColor = GameObject.Find("Score_window").guiTexture.color;
				scoreWindowColor.a = 0;
				GameObject.Find("Score_window").guiTexture.color = scoreWindowColor;
				
				Color nextLevelColor = GameObject.Find("Next_Level").guiTexture.color;
				nextLevelColor.a = 0;
				GameObject.Find("Next_Level").guiTexture.color = nextLevelColor;
				
				Color upgradeLevelColor = GameObject.Find("Upgrade_Level").guiTexture.color;
				upgradeLevelColor.a = 0;
				GameObject.Find("Upgrade_Level").guiTexture.color = upgradeLevelColor;
				
				Color repeatLevelColor = GameObject.Find("Repeat_Level").guiTexture.color;
				repeatLevelColor.a = 0;
				GameObject.Find("Repeat_Level").guiTexture.color = repeatLevelColor;
				
				GameObject.Find("Score_window").guiTexture.enabled = true;
				GameObject.Find("Next_Level").guiTexture.enabled = true;
				GameObject.Find("Upgrade_Level").guiTexture.enabled = true;
				GameObject.Find("Repeat_Level").guiTexture.enabled = true;
				GameObject.Find("Row_Value_1").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).SoildersKilled.ToString();
				GameObject.Find("Row_Value_2").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).TanksKilled.ToString();
				GameObject.Find("Row_Value_3").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).AirplanesKilled.ToString();
				GameObject.Find("Row_Value_4").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).BoatsKilled.ToString();
				GameObject.Find("Row_Value_5").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars.ToString();
				WinSteps = 1;
			} else if (WinSteps == 1) {
				// Alpha rises by 0.05 per frame, so going from 0 to 0.5 takes about ten frames, a
				// duration that depends on frame rate; then the first row is scheduled half a
				// second later.
				if (GameObject.Find("Score_window").guiTexture.color.a >= 0.5f) {
					TimeToStart = (Time.time + 0.5f);
					WinSteps = 2;
					RowNum = 1;
				} else {
					Color scoreWindowColor = GameObject.Find("Score_window").guiTexture.color;
					scoreWindowColor.a += 0.05f;
					GameObject.Find("Score_window").guiTexture.color = scoreWindowColor;
					
					Color nextLevelColor = GameObject.Find("Next_Level").guiTexture.color;
					nextLevelColor.a += 0.05f;
					GameObject.Find("Next_Level").guiTexture.color = nextLevelColor;
					
					Color upgradeLevelColor = GameObject.Find("Upgrade_Level").guiTexture.color;
					upgradeLevelColor.a += 0.05f;
					GameObject.Find("Upgrade_Level").guiTexture.color = upgradeLevelColor;
					
					Color repeatLevelColor = GameObject.Find("Repeat_Level").guiTexture.color;
					repeatLevelColor.a += 0.05f;
					GameObject.Find("Repeat_Level").guiTexture.color = repeatLevelColor;
				}
			} else if (WinSteps == 2) {
				if (Time.time >= TimeToStart) {
					// Row_N and Row_Value_N under Scores_Items are enabled together with Row_N's
					// sound, half a second apart, for N from 1 to 5.
					GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).guiTexture.enabled = true;
					GameObject.Find("Scores_Items").transform.Find("Row_Value_" + RowNum).guiText.enabled = true;
					GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).audio.Play();
					// After the fifth row both state variables reset; because StopGame is still
					// true, Update then does nothing more.
					if (RowNum >= 5) {
						WinSteps = 0;
						Win_Level = false;
					} else {
						RowNum ++;
						TimeToStart = (Time.time + 0.5f);
					}
				}
			}
		}
	}
}
