/*
 * Runs level four as a Unity component: a scripted series of five enemy rounds, followed by an
 * animated score screen. Start sizes the overlay textures to the screen, applies the stored music
 * setting, shows the intro window with a GUI cursor and pauses the game through GamePlay.StopGame.
 * Each frame, Update steps through the rounds using the Steps counter. Even steps wait for
 * CheckAllEnemiesDied. Odd steps wait out a short delay, then reconfigure the named spawners
 * through Create. When the last delay ends, the stars and unlocked level are saved and the
 * WinSteps sequence fades in the score window row by row.
 */
using System;
using UnityEngine;

[Serializable]
public class Level_4 : MonoBehaviour
{
	/// <summary>
	/// Set true when the final delay ends; while true, Update runs the score-screen sequence
	/// instead of the rounds, and that sequence sets it false again after the fourth row appears.
	/// </summary>
	public bool Win_Level;
	
	/// <summary>
	/// Only supplies the denominator of the round label, e.g. "3/5"; the numerators are written
	/// into each delay step.
	/// </summary>
	private int AttacksCount;
	/// <summary>
	/// Round state: 0 and 1 set up round one, even values 2 to 10 are running rounds, and odd
	/// values 3 to 11 are timed pauses, with 11 ending the level.
	/// </summary>
	private int Steps;
	/// <summary>
	/// Score-screen state: 0 prepares the hidden window, 1 fades it in, 2 reveals the rows one at a
	/// time.
	/// </summary>
	private int WinSteps;
	
	/// <summary>
	/// Absolute Time.time deadline shared by the pauses between rounds and the row reveals; the two
	/// never overlap because Win_Level separates the branches.
	/// </summary>
	private float TimeToStart;
	/// <summary>
	/// Latch for the mid-round triggers keyed to the helicopter spawner's CreatedNumber; while that
	/// number stays at a trigger value for many frames, the latch keeps the trigger from firing
	/// every frame.
	/// </summary>
	private bool DontRepeat;
	
	/// <summary>
	/// Next score row to reveal, 1 to 4; it is appended to names, so 3 selects "Row_3" and
	/// "Row_Value_3".
	/// </summary>
	private int RowNum;
	
	/// <summary>
	/// Set to 4 in Start; it is reported to GamePlay, indexes LevelStars and decides which level
	/// gets unlocked.
	/// </summary>
	private int LevelNumber;

	public Level_4 () {
		AttacksCount = 5;
	}

	public virtual void Awake ()
	{
	}

	public virtual void Start ()
	{
		// Reset AirplaneFly mode //
		PlayerScript.AirAttackStart = false;
		GameObject.Find("Attack_Target").renderer.enabled = false;
		
		// Set GUI Items //
		Rect progressInset = GameObject.Find("ActiveProgress").guiTexture.pixelInset;
		// pixelInset is a Rect struct, so it is changed on a copy and assigned back; without the
		// write-back the texture would not change. The same pattern is used for the overlays
		// below.
		progressInset.height = 75;
		GameObject.Find("ActiveProgress").guiTexture.pixelInset = progressInset;
		
		// Scope, death screen, pause screen and score window are stretched to the current screen
		// width, then to the height, each as its own read-modify-write.
		Rect scopeWidthInset = GameObject.Find("RPGScope").guiTexture.pixelInset;
		scopeWidthInset.width = Screen.width;
		GameObject.Find("RPGScope").guiTexture.pixelInset = scopeWidthInset;
		Rect scopeHeightInset = GameObject.Find("RPGScope").guiTexture.pixelInset;
		scopeHeightInset.height = Screen.height;
		GameObject.Find("RPGScope").guiTexture.pixelInset = scopeHeightInset;
		
		Rect diedWidthInset = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		diedWidthInset.width = Screen.width;
		GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = diedWidthInset;
		Rect diedHeightInset = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		diedHeightInset.height = Screen.height;
		GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = diedHeightInset;
		
		Rect pauseWidthInset = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		pauseWidthInset.width = Screen.width;
		GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = pauseWidthInset;
		Rect pauseHeightInset = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		pauseHeightInset.height = Screen.height;
		GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = pauseHeightInset;
		
		Rect scoreWidthInset = GameObject.Find("Score_window").guiTexture.pixelInset;
		scoreWidthInset.width = Screen.width;
		GameObject.Find("Score_window").guiTexture.pixelInset = scoreWidthInset;
		Rect scoreHeightInset = GameObject.Find("Score_window").guiTexture.pixelInset;
		scoreHeightInset.height = Screen.height;
		GameObject.Find("Score_window").guiTexture.pixelInset = scoreHeightInset;
		
		// Set Music Button Texture //
		if(!GamePlay.StopMusic)
		{
			// The button shows MenuItemNew's MouseUp texture while music plays and MouseDown when
			// GamePlay.StopMusic is set, so it matches the stored setting.
			GameObject.Find("MusicOn_Off").guiTexture.texture = ((MenuItemNew)GameObject.Find("MusicOn_Off").GetComponent(typeof(MenuItemNew))).ButtonTexture.MouseUp;
			GameObject.Find("Music_Level").audio.Play();
		}	
		else
		{
			GameObject.Find("MusicOn_Off").guiTexture.texture = ((MenuItemNew)GameObject.Find("MusicOn_Off").GetComponent(typeof(MenuItemNew))).ButtonTexture.MouseDown;
			GameObject.Find("Music_Level").audio.Stop();
		}
		
		// Set Rounds Number //
		GameObject.Find("PlayerRound").guiText.text = ("1/" + AttacksCount);
		// Both counters start at 0, so Update begins with round-one setup and later with the first
		// score-screen stage.
		Steps = 0;
		WinSteps = 0;
		// Set Level Number //
		LevelNumber = 4;
		((GamePlay)GameObject.Find("GameManager").GetComponent(typeof(GamePlay))).CurrentLevel = LevelNumber;
		
		// Enable Mouse From //
		Screen.showCursor = false;
		// The system cursor stays hidden and a GUI texture cursor is drawn instead, together with
		// the intro window and its OK button.
		Screen.lockCursor = false;
		GameObject.Find("MouseCursor").guiTexture.enabled = true;
		GameObject.Find("NewEnemy_Window").guiTexture.enabled = true;
		GameObject.Find("Image_Window").guiTexture.enabled = true;
		GameObject.Find("OK_btn").guiTexture.enabled = true;
		
		// Stop Game Worle //
		GamePlay.StopGame = true;
		// Update's round branch requires GamePlay.StopGame to be false, so the rounds stay held
		// until it is cleared. LoadData runs before the health and armor labels are filled from
		// PlayerScript's static fields.
		GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<Save_Load_Game>().LoadData();
		GameObject.Find("PlayerHealth").guiText.text = ("" + PlayerScript.Life);
		GameObject.Find("PlayerArmor").guiText.text = ("" + PlayerScript.Armor);
	}	

	/// <summary>
	/// Reconfigures one spawner found by name: start time, interval, quota, and, for "Car" or
	/// "Plane", the soldier count carried and the spawn number. The spawner is then switched on.
	/// </summary>
	public virtual void Create (String ObjectName, float StartTime, float CreatingTime, int Count, String CarryType, int CarryCount, int Spawn)
	{
		GameObject.Find(ObjectName).GetComponent<CreateObjects>().StartTime = StartTime;
		GameObject.Find(ObjectName).GetComponent<CreateObjects>().TimeToCreate = CreatingTime;
		GameObject.Find(ObjectName).GetComponent<CreateObjects>().Count = Count;
		// Resetting CreatedNumber restarts the count that CheckAllEnemiesDied and the mid-round
		// triggers compare with.
		GameObject.Find(ObjectName).GetComponent<CreateObjects>().CreatedNumber = 0;
		// Any other CarryType, including "", leaves SoilderCount and SpawnNum at their previous
		// values.
		if(CarryType == "Car")
		{			
			GameObject.Find(ObjectName).GetComponent<CreateObjects>().SoilderCount = CarryCount;
			GameObject.Find(ObjectName).GetComponent<CreateObjects>().SpawnNum = Spawn;
		}
		else if(CarryType == "Plane")
		{
			GameObject.Find(ObjectName).GetComponent<CreateObjects>().SoilderCount = CarryCount;
			GameObject.Find(ObjectName).GetComponent<CreateObjects>().SpawnNum = Spawn;
		}
		// Raised last, after every field above is in place.
		GameObject.Find(ObjectName).GetComponent<CreateObjects>().StartCreating = true;
	}

	/// <summary>
	/// True only when each of the seven listed spawners has reached its quota and the Enemys
	/// container has no children. Spawners not listed, such as Create_Helecopter_Soilders_2 and
	/// Create_Aids_1, do not hold up the end of a round.
	/// </summary>
	public virtual bool CheckAllEnemiesDied ()
	{
		return  (GameObject.Find("Create_Soilders_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Soilders_1").GetComponent<CreateObjects>().Count 
				  && GameObject.Find("Create_Soilders_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Soilders_2").GetComponent<CreateObjects>().Count
				  && GameObject.Find("Create_Car_Soilders_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Car_Soilders_1").GetComponent<CreateObjects>().Count 
				  && GameObject.Find("Create_Car_Soilders_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Car_Soilders_2").GetComponent<CreateObjects>().Count
				  && GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().Count 
				  && GameObject.Find("Create_Helecopter_Soilders_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Helecopter_Soilders_1").GetComponent<CreateObjects>().Count
				  && GameObject.Find("Create_Stars_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Stars_1").GetComponent<CreateObjects>().Count
				  && GameObject.Find("Enemys").transform.childCount == 0);
	}

	/// <summary>
	/// Nothing here runs while the game is paused and the level is not won; otherwise one round
	/// stage or one score-screen stage is handled per frame.
	/// </summary>
	public virtual void Update ()
	{
		if(!GamePlay.StopGame && !Win_Level)
		{
			// Step 0 only advances, so round one is configured on the following frame.
			if(Steps == 0)
			{
				Steps = 1;
			}	
			else
			if(Steps == 1)
			{
				// Arguments: spawner, start time, interval, quota, carried soldiers, spawn number.
				// For example, the first car spawner starts at 5, repeats every 10 and sends 3
				// cars, each carrying 4 soldiers. Round one does not touch the foot-soldier
				// spawners.
				Create("Create_Car_Soilders_1", 5,10,3,"Car", 4, 1);
				Create("Create_Car_Soilders_2", 0,10,4,"Car", 4, 3);
				Create("Create_Helecopters_1", 0,15,3,"", 0, 0);
				Create("Create_Helecopter_Soilders_1", 0,20,3,"Plane", 3, 1);
				Steps = 2;
			}
			else
			if(Steps == 2)
			{
				// DontRepeat latches each mid-wave trigger: once the helicopter spawner reaches 2,
				// the extra spawns start once, and the count-3 trigger can fire only after that.
				if(!DontRepeat && GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 2)
				{
					Create("Create_Helecopter_Soilders_2", 5,40,1,"Plane", 5, 3);
					DontRepeat = true;
				}
				
				// This Create resets the helicopter count to 0 with a quota of 2, and DontRepeat
				// returns to false. When the restarted run reaches 2, the trigger above can fire
				// again.
				if(DontRepeat && GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 3)
				{
					Create("Create_Helecopter_Soilders_1", 0,40,1,"Plane", 5, 2);
					Create("Create_Car_Soilders_2", 0,15,2,"Car", 5, 4);
					Create("Create_Helecopters_1", 0,15,2,"", 0, 0);
					DontRepeat = false;
				}
				
				
				// DontRepeat is cleared on leaving a round because the next round's first trigger
				// requires it to be false. A 3-second pause follows.
				if(CheckAllEnemiesDied())
				{
					Steps = 3;
					DontRepeat = false;
					TimeToStart = Time.time + 3;
				}
			}
			else
			if(Steps == 3)
			{				
				// Checked every frame until the deadline; then the round label advances and the
				// spawners are configured once.
				if(Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = ("2/" + AttacksCount);
					Steps = 4;
					// Random.Range with int arguments excludes the maximum, so this start time is
					// 5 to 29 seconds.
					Create("Create_Stars_1", UnityEngine.Random.Range(5,30),0,1,"", 0, 0);
					Create("Create_Aids_1", UnityEngine.Random.Range(25,50),0,1,"", 0, 0);
					Create("Create_Car_Soilders_1", 0,15,3,"Car", 5, 1);
					Create("Create_Car_Soilders_2", 0,20,3,"Car", 5, 3);
					Create("Create_Helecopters_1", 10,18,4,"", 0, 0);
					Create("Create_Helecopter_Soilders_1", 0,20,2,"Plane", 3, 1);
					Create("Create_Helecopter_Soilders_2", 5,25,1,"Plane", 3, 3);
				}
			}
			else
			if(Steps == 4)
			{
				// Chain for this round: count 2 sets the latch, count 3 clears it, and count 4
				// sets it again. At count 4 the helicopter spawner restarts with a quota of 1, so
				// its count does not return to 2, 3 or 4.
				if(!DontRepeat && GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 2)
				{
					Create("Create_Helecopter_Soilders_2", 5,40,1,"Plane", 5, 3);
					Create("Create_Car_Soilders_1", 5,20,2,"Car", 5, 1);
					Create("Create_Car_Soilders_2", 0,15,2,"Car", 5, 3);
					DontRepeat = true;
				}
				
				if(DontRepeat && GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 3)
				{
					Create("Create_Car_Soilders_2", 0,15,1,"Car", 5, 4);
					DontRepeat = false;
				}
				
				if(!DontRepeat && GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 4)
				{
					Create("Create_Car_Soilders_1", 0,15,1,"Car", 5, 4);
					Create("Create_Helecopters_1", 7,15,1,"", 0, 0);
					DontRepeat = true;
				}
				
				
				if(CheckAllEnemiesDied())
				{
					Steps = 5;
					DontRepeat = false;
					TimeToStart = Time.time + 3;
				}				
			}
			else
			if(Steps == 5)
			{				
				if(Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = ("3/" + AttacksCount);
					Steps = 6;
					Create("Create_Soilders_1", 0,5,5,"", 0, 0);
					Create("Create_Soilders_2", 0,5,5,"", 0, 0);
					Create("Create_Car_Soilders_1", 10,20,2,"Car", 5, 1);
					Create("Create_Car_Soilders_2", 0,15,2,"Car", 5, 3);
					Create("Create_Helecopters_1", 10,20,4,"", 0, 0);
					Create("Create_Helecopter_Soilders_1", 0,30,1,"Plane", 5, 1);
					Create("Create_Helecopter_Soilders_2", 10,40,1,"Plane", 5, 3);
				}
			}
			else
			if(Steps == 6)
			{
				// The count-3 trigger below restarts the helicopter spawner with a quota of 1, so
				// neither trigger is reached again in this round.
				if(!DontRepeat && GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 2)
				{
					Create("Create_Helecopter_Soilders_2", 10,40,1,"Plane", 5, 3);
					Create("Create_Car_Soilders_2", 0,5,2,"Car", 4, 3);
					Create("Create_Soilders_2", 5,5,3,"", 0, 0);
					DontRepeat = true;
				}
				
				if(DontRepeat && GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 3)
				{
					Create("Create_Helecopter_Soilders_1", 5,40,1,"Plane", 5, 2);
					Create("Create_Car_Soilders_2", 5,15,1,"Car", 4, 4);
					Create("Create_Helecopters_1", 0,15,1,"", 0, 0);
					Create("Create_Soilders_1", 0,4,3,"", 0, 0);
					DontRepeat = false;
				}
				
				
				if(CheckAllEnemiesDied())
				{
					Steps = 7;
					DontRepeat = false;
					// This pause is 2 seconds instead of 3.
					TimeToStart = Time.time + 2;
				}				
			}
			else
			if(Steps == 7)
			{				
				if(Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = ("4/" + AttacksCount);
					Steps = 8;
					Create("Create_Stars_1", UnityEngine.Random.Range(5,30),0,1,"", 0, 0);
					Create("Create_Soilders_1", 0,5,5,"", 0, 0);
					Create("Create_Soilders_2", 0,5,5,"", 0, 0);
					Create("Create_Car_Soilders_1", 10,20,3,"Car", 5, 1);
					Create("Create_Car_Soilders_2", 0,20,6,"Car", 5, 3);
					Create("Create_Helecopters_1", 10,18,5,"", 0, 0);
					Create("Create_Helecopter_Soilders_1", 0,15,2,"Plane", 5, 1);
					Create("Create_Helecopter_Soilders_2", 10,25,2,"Plane", 5, 3);
				}
			}
			else
			if(Steps == 8)
			{
				// Chain: count 2 sets the latch, count 3 clears it, and count 5 needs it cleared.
				// Count 5 is therefore reached only after both earlier triggers.
				if(!DontRepeat && GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 2)
				{
					Create("Create_Soilders_1", 5,5,3,"", 0, 0);
					DontRepeat = true;
				}
				
				if(DontRepeat && GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 3)
				{
					Create("Create_Helecopter_Soilders_1", 0,40,1,"Plane", 5, 2);
					DontRepeat = false;
				}
				
				if(!DontRepeat && GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 5)
				{
					Create("Create_Car_Soilders_2", 0,15,1,"Car", 4, 4);
					Create("Create_Helecopter_Soilders_1", 0,40,1,"Plane", 5, 2);
					Create("Create_Helecopters_1", 5,15,1,"", 0, 0);
					DontRepeat = true;
				}
				
				if(CheckAllEnemiesDied())
				{
					Steps = 9;
					DontRepeat = false;
					TimeToStart = Time.time + 3;
				}				
			}
			else
			if(Steps == 9)
			{				
				if(Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = ("5/" + AttacksCount);
					Steps = 10;
					// These ranges give 10 to 49 seconds for the star and 20 to 49 seconds for the
					// aid kit.
					Create("Create_Stars_1", UnityEngine.Random.Range(10,50),0,1,"", 0, 0);
					Create("Create_Aids_1", UnityEngine.Random.Range(20,50), 0,1,"", 0, 0);
					Create("Create_Soilders_1", 0,5,5,"", 0, 0);
					Create("Create_Soilders_2", 5,5,5,"", 0, 0);
					Create("Create_Car_Soilders_1", 15,30,4,"Car", 4, 1);
					Create("Create_Car_Soilders_2", 0,30,4,"Car", 4, 3);
					Create("Create_Helecopters_1", 0,15,5,"", 0, 0);
					Create("Create_Helecopter_Soilders_1", 20,50,2,"Plane", 4, 2);
					Create("Create_Helecopter_Soilders_2", 0,50,2,"Plane", 4, 3);
				}
			}
			else
			if(Steps == 10)
			{
				// DontRepeat is false on entry to this wave, so the count-3 trigger fires first and
				// the count-5 trigger only after it has set DontRepeat.
				if(!DontRepeat && GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 3)
				{
					Create("Create_Soilders_1",0,5,5,"", 0, 0);
					Create("Create_Soilders_2",0,5,3,"", 0, 0);
					Create("Create_Car_Soilders_1",0,30,4,"Car", 4, 1);
					DontRepeat = true;
				}
								
				if(DontRepeat && GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber == 5)
				{
					Create("Create_Soilders_1",0,5,3,"", 0, 0);
					Create("Create_Soilders_2",0,5,5,"", 0, 0);
					Create("Create_Helecopter_Soilders_2",0,50,2,"Plane", 4, 3);
					DontRepeat = false;
				}
				
				if(CheckAllEnemiesDied())
				{
					Steps = 11;
					DontRepeat = false;
					TimeToStart = Time.time + 3;
				}				
			}
			else
			if(Steps == 11)
			{
				// The final pause ends here: the level is marked won, the player camera is
				// restored and the game is paused.
				if(Time.time >= TimeToStart)
				{
					// Steps returns to 0 with StopGame set. If StopGame is later cleared while
					// Win_Level is false, this script would start again from round one.
					Steps = 0;
					DontRepeat = false;
					Win_Level = true;
					GameObject.Find("PlayerCamera").camera.enabled = true;
					GameObject.Find("Camera_Plane").camera.enabled = false;
					GamePlay.StopGame = true;
					
					GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<Save_Load_Game>().LoadData();
					// Only stars above the level's stored best are added to AllStars. For example,
					// a best of 2 and 5 earned adds 3 and stores 5; earning 1 adds 0 and keeps 2.
					int CurrentStatus = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars;
					int LevelStatus = (int)PlayerScript.LevelStars[LevelNumber];
					if(CurrentStatus > LevelStatus)
					{
						CurrentStatus -= LevelStatus;
						PlayerScript.LevelStars[LevelNumber] = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars;
					}
					else
					{
						CurrentStatus = 0;
					}
					PlayerScript.AllStars += CurrentStatus;
					
					// Only raises the unlocked level, so a player who has already reached level 7
					// keeps 7.
					if(PlayerScript.OpendLevel_Number < LevelNumber + 1)
					{
						PlayerScript.OpendLevel_Number = LevelNumber + 1;
					}
					// Saved after LevelStars, AllStars and OpendLevel_Number are updated, so all
					// three go into the same save.
					GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<Save_Load_Game>().SaveData();
				}
			}
		}
		else
		if(Win_Level)
		{
			// Stage 0 runs for one frame. The four textures are made fully transparent before they
			// are enabled so they can fade in from nothing.
			if(WinSteps == 0)
			{
				Screen.lockCursor = false;
				GameObject.Find("MouseCursor").guiTexture.enabled = true;
				GameObject.Find("Score_window").audio.Play();
				Color scoreColor = GameObject.Find("Score_window").guiTexture.color;
				scoreColor.a = 0;
				GameObject.Find("Score_window").guiTexture.color = scoreColor;
				Color nextColor = GameObject.Find("Next_Level").guiTexture.color;
				nextColor.a = 0;
				GameObject.Find("Next_Level").guiTexture.color = nextColor;
				Color upgradeColor = GameObject.Find("Upgrade_Level").guiTexture.color;
				upgradeColor.a = 0;
				GameObject.Find("Upgrade_Level").guiTexture.color = upgradeColor;
				Color repeatColor = GameObject.Find("Repeat_Level").guiTexture.color;
				repeatColor.a = 0;
				GameObject.Find("Repeat_Level").guiTexture.color = repeatColor;
				GameObject.Find("Score_window").guiTexture.enabled = true;
				GameObject.Find("Next_Level").guiTexture.enabled = true;
				GameObject.Find("Upgrade_Level").guiTexture.enabled = true;
				GameObject.Find("Repeat_Level").guiTexture.enabled = true;
				// Kill counts and stars are written now, but the rows stay hidden until stage 2
				// enables them.
				GameObject.Find("Row_Value_1").guiText.text = ( ""+((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).SoildersKilled);
				GameObject.Find("Row_Value_2").guiText.text = ( ""+((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).CarsKilled);
				GameObject.Find("Row_Value_3").guiText.text = ( ""+((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).AirplanesKilled);
				GameObject.Find("Row_Value_4").guiText.text = ( ""+((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars);
				WinSteps = 1;
			}
			else
			if(WinSteps == 1)
			{
				// Alpha rises 0.05 per frame and only the score window's alpha is tested, so all
				// four reach about 0.5 after roughly ten frames. The speed depends on frame rate.
				if(GameObject.Find("Score_window").guiTexture.color.a < 0.5f)
				{
					Color scoreColor = GameObject.Find("Score_window").guiTexture.color;
					scoreColor.a += 0.05f;
					GameObject.Find("Score_window").guiTexture.color = scoreColor;
					Color nextColor = GameObject.Find("Next_Level").guiTexture.color;
					nextColor.a += 0.05f;
					GameObject.Find("Next_Level").guiTexture.color = nextColor;
					Color upgradeColor = GameObject.Find("Upgrade_Level").guiTexture.color;
					upgradeColor.a += 0.05f;
					GameObject.Find("Upgrade_Level").guiTexture.color = upgradeColor;
					Color repeatColor = GameObject.Find("Repeat_Level").guiTexture.color;
					repeatColor.a += 0.05f;
					GameObject.Find("Repeat_Level").guiTexture.color = repeatColor;
				}
				else
				{
					// The first row appears half a second after the fade ends.
					TimeToStart = Time.time + 0.5f;
					WinSteps = 2;
					RowNum = 1;
				}
			}
			else
			if(WinSteps == 2)
			{
				if(Time.time >= TimeToStart)
				{
					// Transform.Find looks among the children of Scores_Items for the row named by
					// RowNum.
					GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).guiTexture.enabled = true;
					GameObject.Find("Scores_Items").transform.Find("Row_Value_" + RowNum).guiText.enabled = true;
					GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).audio.Play();
					// After row 4 the sequence stops and WinSteps returns to 0. With Win_Level
					// false and StopGame set, Update does nothing further.
					if(RowNum >= 4)
	            	{
		            	WinSteps = 0;
						Win_Level = false;
	            	}
	            	else
	            	{
						RowNum += 1;
						TimeToStart = Time.time + 0.5f;
	            	}
				}
			}
		}
	}	
}
