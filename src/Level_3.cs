/*
 * Runs level 3 as two frame-driven state machines. Start sizes the overlay GUI textures to the
 * screen, applies the stored music setting, records level number 3 in the GamePlay manager, shows
 * the new-enemy window with GamePlay.StopGame set, and loads saved player data. While the game is
 * not stopped, Update walks Steps through five attack rounds: each even step calls Create to arm
 * named CreateObjects spawners, and the following step polls CheckAllEnemiesDied before a short
 * delay opens the next round. After the last round it credits new stars, unlocks the next level
 * and saves, then sets Win_Level so the WinSteps branch fades in the score window and reveals its
 * rows.
 */
using UnityEngine;
[System.Serializable]
public class Level_3 : MonoBehaviour
{
	/// <summary>
	/// Set at the end of round five; while true, Update runs the score-window sequence instead of
	/// the round sequence, and that sequence clears it again when done.
	/// </summary>
	public bool Win_Level;
	
	/// <summary>
	/// Used only as the denominator of the round label, e.g. "3/5".
	/// </summary>
	int AttacksCount = 5;
	
	/// <summary>
	/// Round state: even values from 2 to 10 wait for a wave to be cleared, odd values from 3 to 11
	/// wait for TimeToStart before acting.
	/// </summary>
	int Steps;
	int WinSteps;
	/// <summary>
	/// Absolute Time.time deadline shared by the round delays and the score-row reveal delays.
	/// </summary>
	float TimeToStart;
	/// <summary>
	/// Keeps the reinforcement wave of round five from being queued more than once.
	/// </summary>
	bool DontRepeat;
	/// <summary>
	/// Score row (1 to 3) to reveal next.
	/// </summary>
	int RowNum;
	int LevelNumber;
	
	public virtual void  Awake()
	{
	}
	
	public virtual void  Start()
	{
		PlayerScript.AirAttackStart = false;
		GameObject.Find("Attack_Target").renderer.enabled = false;
		Rect r1 = GameObject.Find("ActiveProgress").guiTexture.pixelInset;
		r1.height = 75;
		GameObject.Find("ActiveProgress").guiTexture.pixelInset = r1;
		
		Rect Scope_pixelInset = GameObject.Find("RPGScope").guiTexture.pixelInset;
		Scope_pixelInset.width = Screen.width;
		GameObject.Find("RPGScope").guiTexture.pixelInset = Scope_pixelInset;
		Rect Scope_pixelInset1 = GameObject.Find("RPGScope").guiTexture.pixelInset;
		Scope_pixelInset1.height = Screen.height;
		GameObject.Find("RPGScope").guiTexture.pixelInset = Scope_pixelInset1;
		
		Rect r = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		r.width = Screen.width;
		GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = r;
		Rect r1_d = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		r1_d.height = Screen.height;
		GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = r1_d;
		
		Rect r2 = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		r2.width = Screen.width;
		GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = r2;
		Rect r2_d = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		r2_d.height = Screen.height;
		GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = r2_d;
		
		Rect r3 = GameObject.Find("Score_window").guiTexture.pixelInset;
		r3.width = Screen.width;
		GameObject.Find("Score_window").guiTexture.pixelInset = r3;
		Rect r3_d = GameObject.Find("Score_window").guiTexture.pixelInset;
		r3_d.height = Screen.height;
		GameObject.Find("Score_window").guiTexture.pixelInset = r3_d;
		
		if(!GamePlay.StopMusic)
		{
			GameObject.Find("MusicOn_Off").guiTexture.texture = GameObject.Find("MusicOn_Off").GetComponent<MenuItemNew>().ButtonTexture.MouseUp;
			GameObject.Find("Music_Level").audio.Play();
		}else{
			GameObject.Find("MusicOn_Off").guiTexture.texture = GameObject.Find("MusicOn_Off").GetComponent<MenuItemNew>().ButtonTexture.MouseDown;
			GameObject.Find("Music_Level").audio.Stop();	
		}
		
		GameObject.Find("PlayerRound").guiText.text = "1/"+AttacksCount;
		Steps = 0;
		WinSteps = 0;
		LevelNumber = 3;
		GameObject.Find("GameManager").GetComponent<GamePlay>().CurrentLevel = LevelNumber;
		
		Screen.showCursor = false;
		Screen.lockCursor = false;
		GameObject.Find("MouseCursor").guiTexture.enabled = true;
		GameObject.Find("NewEnemy_Window").guiTexture.enabled = true;
		GameObject.Find("Image_Window").guiTexture.enabled = true;
		GameObject.Find("OK_btn").guiTexture.enabled = true;
		GamePlay.StopGame =  true;
		
		// Saved data is loaded before the health and armor labels are filled from PlayerScript.
		GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<Save_Load_Game>().LoadData();
		GameObject.Find("PlayerHealth").guiText.text = PlayerScript.Life.ToString();
		GameObject.Find("PlayerArmor").guiText.text = PlayerScript.Armor.ToString();
	}
	
	/// <summary>
	/// Writes a wave's settings into the CreateObjects component on the named object and starts it.
	/// CreatedNumber is reset to 0, so CheckAllEnemiesDied cannot pass for that spawner until it
	/// has produced Count objects again. SoilderCount and SpawnNum are written only for "Car" or
	/// "Plane"; every call in this file passes an empty CarryType, so those fields are left as they
	/// are.
	/// </summary>
	public virtual void  Create(string ObjectName, float StartTime, float CreatingTime, int Count, string CarryType, int CarryCount, int Spawn)
	{
		GameObject.Find(ObjectName).GetComponent<CreateObjects>().StartTime = StartTime;
		GameObject.Find(ObjectName).GetComponent<CreateObjects>().TimeToCreate = CreatingTime;
		GameObject.Find(ObjectName).GetComponent<CreateObjects>().Count = Count;
		GameObject.Find(ObjectName).GetComponent<CreateObjects>().CreatedNumber = 0;
		if(CarryType=="Car")
		{
			GameObject.Find(ObjectName).GetComponent<CreateObjects>().SoilderCount = CarryCount;
			GameObject.Find(ObjectName).GetComponent<CreateObjects>().SpawnNum = Spawn;
		}else
		if(CarryType=="Plane")
		{
			GameObject.Find(ObjectName).GetComponent<CreateObjects>().SoilderCount = CarryCount;
			GameObject.Find(ObjectName).GetComponent<CreateObjects>().SpawnNum = Spawn;
		}
		GameObject.Find(ObjectName).GetComponent<CreateObjects>().StartCreating = true;
	}
	
	/// <summary>
	/// True only when each listed spawner has CreatedNumber at or above its Count and the "Enemys"
	/// object has no children left. Create_Aids_1 is not among those checked, so a pending aid
	/// pickup never holds a round open.
	/// </summary>
	public virtual bool  CheckAllEnemiesDied()
	{
		return GameObject.Find("Create_Soilders_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Soilders_1").GetComponent<CreateObjects>().Count && 
					GameObject.Find("Create_Soilders_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Soilders_2").GetComponent<CreateObjects>().Count && 
					GameObject.Find("Create_Soilders_3").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Soilders_3").GetComponent<CreateObjects>().Count && 
					GameObject.Find("Create_Car_Soilders_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Car_Soilders_1").GetComponent<CreateObjects>().Count && 
					GameObject.Find("Create_Car_Soilders_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Car_Soilders_2").GetComponent<CreateObjects>().Count && 
					GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().Count && 
					GameObject.Find("Create_Helecopters_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Helecopters_2").GetComponent<CreateObjects>().Count && 
					GameObject.Find("Create_Helecopters_3").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Helecopters_3").GetComponent<CreateObjects>().Count &&
					GameObject.Find("Create_Helecopter_Soilders_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Helecopter_Soilders_1").GetComponent<CreateObjects>().Count && 
					GameObject.Find("Create_Helecopter_Soilders_2").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Helecopter_Soilders_2").GetComponent<CreateObjects>().Count && 
					GameObject.Find("Create_Stars_1").GetComponent<CreateObjects>().CreatedNumber >= GameObject.Find("Create_Stars_1").GetComponent<CreateObjects>().Count && 
					GameObject.Find("Enemys").transform.childCount==0;
	}

	public virtual void  Update()
	{
		// Start leaves StopGame set, so nothing here runs until other code clears it.
		if(!GamePlay.StopGame && !Win_Level)
		{
			// Step 0 spends one frame before the first wave is queued.
			if(Steps==0)
			{
				Steps=1;
			}else
			if(Steps==1)
			{
				Create("Create_Stars_1",5,0,1,"",0,0);
				
				Create("Create_Soilders_1",0,4,4,"",0,0);
				Create("Create_Soilders_3",0,4,4,"",0,0);
				
				Steps=2;
			}else
			if(Steps==2)
			{
				// Once every spawner is done and no enemies remain, a 3-second pause is set before
				// round two.
				if(CheckAllEnemiesDied())
				{
					Steps=3;
					DontRepeat = false;
					TimeToStart = Time.time + 3;
				}
			}else
			if(Steps==3)
			{
				if(Time.time>=TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "2/"+AttacksCount;
					
					Steps=4;
					
					Create("Create_Soilders_1",0,4,5,"",0,0);
					Create("Create_Soilders_2",0,5,5,"",0,0);
					Create("Create_Soilders_3",0,4,5,"",0,0);
					
					Create("Create_Helecopters_1",0,15,2,"",0,0);
				}
			}else
			if(Steps==4)
			{
				if(CheckAllEnemiesDied())
				{
					Steps=5;
					DontRepeat = false;
					TimeToStart = Time.time + 3;
				}
			}else
			if(Steps==5)
			{
				if(Time.time>=TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "3/"+AttacksCount;
					
					Steps=6;
					
					Create("Create_Stars_1",10,0,1,"",0,0);
					Create("Create_Aids_1",5,0,1,"",0,0);
					
					Create("Create_Soilders_1",0,5,7,"",0,0);
					Create("Create_Soilders_2",0,5,7,"",0,0);
					Create("Create_Soilders_3",0,5,7,"",0,0);
					Create("Create_Helecopters_1",0,20,2,"",0,0);
					Create("Create_Helecopters_2",5,25,2,"",0,0);
				}
			}else
			if(Steps==6)
			{
				if(CheckAllEnemiesDied())
				{
					Steps=7;
					DontRepeat = false;
					TimeToStart = Time.time + 2;
				}
			}else
			if(Steps==7)
			{
				if(Time.time>=TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "4/"+AttacksCount;
					
					Steps=8;
					
					Create("Create_Soilders_1",0,5,7,"",0,0);
					Create("Create_Soilders_2",0,5,7,"",0,0);
					Create("Create_Soilders_3",0,4,8,"",0,0);
					
					Create("Create_Helecopters_1",0,30,2,"",0,0);
					Create("Create_Helecopters_2",5,20,2,"",0,0);
					Create("Create_Helecopters_3",10,25,2,"",0,0);
				}
			}else
			if(Steps==8)
			{
				if(CheckAllEnemiesDied())
				{
					Steps=9;
					DontRepeat = false;
					TimeToStart = Time.time + 3;
				}
			}else
			if(Steps==9)
			{
				if(Time.time>=TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "5/"+AttacksCount;
					
					Steps=10;
					
					Create("Create_Stars_1",5,0,1,"",0,0);
					Create("Create_Aids_1",10,0,1,"",0,0);
					
					Create("Create_Helecopters_1",0,35,3,"",0,0);
					Create("Create_Helecopters_2",0,25,3,"",0,0);
					Create("Create_Helecopters_3",0,15,3,"",0,0);
				}
			}else
			if(Steps==10)
			{
				// Reinforcements are queued only after Create_Helecopters_1 has made all 3 of its
				// first helicopters. Create resets CreatedNumber to 0, so the later "== 3" test is
				// false again unless the new Count reaches 3, and DontRepeat blocks the block in
				// any case.
				if(!DontRepeat && 
				GameObject.Find("Create_Helecopters_1").GetComponent<CreateObjects>().CreatedNumber==3)
				{
					Create("Create_Soilders_1",5,5,8,"",0,0);
					Create("Create_Soilders_2",5,5,8,"",0,0);
					Create("Create_Soilders_3",5,4,8,"",0,0);
					
					Create("Create_Helecopters_1",0,20,1,"",0,0);
					Create("Create_Helecopters_2",10,20,1,"",0,0);
					Create("Create_Helecopters_3",20,20,1,"",0,0);
					
					DontRepeat = true;
				}
				
				
				// This check runs after the reinforcement block in the same frame. When the third
				// helicopter appears, the spawner counts are reset before the check, so the round
				// cannot end before the reinforcements are queued.
				if(CheckAllEnemiesDied())
				{
					Steps=11;
					DontRepeat = false;
					TimeToStart = Time.time + 3;
				}
			}else
			if(Steps==11)
			{
				if(Time.time>=TimeToStart)
				{
					
					// Steps returns to 0, StopGame is set and Win_Level takes over, so this step
					// runs once.
					Steps=0;
					DontRepeat = false;
					Win_Level = true;
					
					GameObject.Find("PlayerCamera").camera.enabled = true;
					GameObject.Find("Camera_Plane").camera.enabled = false;
					
					GamePlay.StopGame = true;
					GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<Save_Load_Game>().LoadData();
					
					int AllStars = GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<PlayerScript>().Stars;
					// PlayerScript.LevelStars holds the best star count recorded for each level.
					// Only the excess over that record is added to the global total. Example:
					// Stars 7 with record 4 adds 3 and raises the record to 7; Stars 4 with record
					// 4 adds 0.
					int NeedStars = (int)PlayerScript.LevelStars[LevelNumber];
					if(AllStars>NeedStars)
					{
						AllStars = AllStars-NeedStars;
						PlayerScript.LevelStars[LevelNumber] = GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<PlayerScript>().Stars;
					}else
					{
						AllStars =0;
					}
					
					PlayerScript.AllStars += AllStars;
					
					// Unlocks level 4 unless a later level is already open.
					if(PlayerScript.OpendLevel_Number<(LevelNumber+1))
						PlayerScript.OpendLevel_Number = LevelNumber+1;
					
					GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<Save_Load_Game>().SaveData();
				}
			}
		}else
		if(Win_Level)
		{
			// All four windows start fully transparent before being enabled, so they appear by
			// fading in.
			if(WinSteps==0)
			{
				Screen.lockCursor = false;
				GameObject.Find("MouseCursor").guiTexture.enabled = true;
				GameObject.Find("Score_window").audio.Play();
				
				Color c_score = GameObject.Find("Score_window").guiTexture.color;
				c_score.a = 0;
				GameObject.Find("Score_window").guiTexture.color = c_score;
				Color c_next = GameObject.Find("Next_Level").guiTexture.color;
				c_next.a = 0;
				GameObject.Find("Next_Level").guiTexture.color = c_next;
				Color c_upgrade = GameObject.Find("Upgrade_Level").guiTexture.color;
				c_upgrade.a = 0;
				GameObject.Find("Upgrade_Level").guiTexture.color = c_upgrade;
				Color c_repeat = GameObject.Find("Repeat_Level").guiTexture.color;
				c_repeat.a = 0;
				GameObject.Find("Repeat_Level").guiTexture.color = c_repeat;
				
				GameObject.Find("Score_window").guiTexture.enabled = true;
				GameObject.Find("Next_Level").guiTexture.enabled = true;
				GameObject.Find("Upgrade_Level").guiTexture.enabled = true;
				GameObject.Find("Repeat_Level").guiTexture.enabled = true;
				
				GameObject.Find("Row_Value_1").guiText.text = GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<PlayerScript>().SoildersKilled.ToString();
				GameObject.Find("Row_Value_2").guiText.text = GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<PlayerScript>().AirplanesKilled.ToString();
				GameObject.Find("Row_Value_3").guiText.text = GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent<PlayerScript>().Stars.ToString();
				
				WinSteps = 1;
			}else
			if(WinSteps==1)
			{
				// Alpha rises 0.05 per frame until it reaches 0.5, about ten frames, so the fade
				// speed depends on frame rate.
				if(GameObject.Find("Score_window").guiTexture.color.a<0.5f)
				{
					Color c_score = GameObject.Find("Score_window").guiTexture.color;
					c_score.a += 0.05f;
					GameObject.Find("Score_window").guiTexture.color = c_score;
					Color c_next = GameObject.Find("Next_Level").guiTexture.color;
					c_next.a += 0.05f;
					GameObject.Find("Next_Level").guiTexture.color = c_next;
					Color c_upgrade = GameObject.Find("Upgrade_Level").guiTexture.color;
					c_upgrade.a += 0.05f;
					GameObject.Find("Upgrade_Level").guiTexture.color = c_upgrade;
					Color c_repeat = GameObject.Find("Repeat_Level").guiTexture.color;
					c_repeat.a += 0.05f;
					GameObject.Find("Repeat_Level").guiTexture.color = c_repeat;
				}else
				{
					// The first row appears half a second after the fade ends.
					TimeToStart = Time.time + 0.5f;
					WinSteps = 2;
					RowNum = 1;
				}
			}else
			if(WinSteps==2)
			{
				if(Time.time>=TimeToStart)
				{
					// Rows are looked up by name under Scores_Items, so children named Row_1 to
					// Row_3 and Row_Value_1 to Row_Value_3 must exist.
					GameObject.Find("Scores_Items").transform.Find("Row_"+RowNum).guiTexture.enabled = true;
					GameObject.Find("Scores_Items").transform.Find("Row_Value_"+RowNum).guiText.enabled = true;
					GameObject.Find("Scores_Items").transform.Find("Row_"+RowNum).audio.Play();
					
					// After row 3, Win_Level is cleared. StopGame is still set, so Update does
					// nothing more.
					if(RowNum>=3)
					{
						WinSteps = 0;
						Win_Level = false;
					}else
					{
						RowNum++;
						TimeToStart = Time.time + 0.5f;
					}
				}
			}
		}
	}
}
