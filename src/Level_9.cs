/*
 * Runs level 9 as a timed sequence of five enemy waves, then shows an animated score screen. Start
 * lays out the full-screen overlays, syncs the music button, registers the level number with
 * GamePlay, loads saved data and leaves the game paused with GamePlay.StopGame. Update advances a
 * Steps counter: each odd step starts a wave by reconfiguring named spawner objects through
 * Create, and each even step polls CheckAllEnemiesDied before the next wave begins. After the last
 * wave, Update awards stars, unlocks the next level and saves. It then switches to a WinSteps
 * counter that fades the score window in and reveals its rows one at a time.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Level controller whose progress is held entirely in private counters, so it is advanced only by
/// Unity calling Update once per frame.
/// </summary>
[Serializable]
public class Level_9 : MonoBehaviour
{
	/// <summary>
	/// Public so other components can read it; while true, Update runs only the score-screen
	/// branch, whatever GamePlay.StopGame holds.
	/// </summary>
	public bool Win_Level;

	/// <summary>
	/// Used only to build the round label text such as "3/5"; the number of waves is fixed by the
	/// Steps branches in Update, not by this value.
	/// </summary>
	private int AttacksCount;

	/// <summary>
	/// Wave state for Update. Odd values 1 to 9 start a wave, even values 2 to 10 wait for it to be
	/// cleared, and 11 finishes the level.
	/// </summary>
	private int Steps;

	/// <summary>
	/// Score-screen state: 0 sets up, 1 fades in, 2 reveals rows.
	/// </summary>
	private int WinSteps;

	/// <summary>
	/// Shared deadline in Time.time seconds. It holds the pause between waves and also the
	/// half-second gap between score rows.
	/// </summary>
	private float TimeToStart;

	private bool DontRepeat;

	/// <summary>
	/// Index of the next score row to reveal, running from 1 to 5.
	/// </summary>
	private int RowNum;

	/// <summary>
	/// Set to 9 in Start. It indexes PlayerScript.LevelStars and sets the next unlocked level to
	/// 10.
	/// </summary>
	private int LevelNumber;

	public Level_9()
	{
		// Five rounds, matching the five waves that Update starts.
		AttacksCount = 5;
	}

	public virtual void Awake() {}

	public virtual void Start()
	{
		// Turns off any air attack left over from an earlier scene, before the level starts.
		PlayerScript.AirAttackStart = false;
		GameObject.Find("Attack_Target").renderer.enabled = false;
		// The overlays below are stretched to the current screen size by copying pixelInset,
		// editing it and assigning it back, because Rect is a value type. Editing the copy alone
		// would change nothing on screen.
		Rect rect = GameObject.Find("ActiveProgress").guiTexture.pixelInset;
		rect.height = 75;
		GameObject.Find("ActiveProgress").guiTexture.pixelInset = rect;
		rect = GameObject.Find("RPGScope").guiTexture.pixelInset;
		rect.width = Screen.width;
		GameObject.Find("RPGScope").guiTexture.pixelInset = rect;
		rect = GameObject.Find("RPGScope").guiTexture.pixelInset;
		rect.height = Screen.height;
		GameObject.Find("RPGScope").guiTexture.pixelInset = rect;
		rect = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		rect.width = Screen.width;
		GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = rect;
		rect = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		rect.height = Screen.height;
		GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = rect;
		rect = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		rect.width = Screen.width;
		GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = rect;
		rect = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		rect.height = Screen.height;
		GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = rect;
		rect = GameObject.Find("Score_window").guiTexture.pixelInset;
		rect.width = Screen.width;
		GameObject.Find("Score_window").guiTexture.pixelInset = rect;
		rect = GameObject.Find("Score_window").guiTexture.pixelInset;
		rect.height = Screen.height;
		GameObject.Find("Score_window").guiTexture.pixelInset = rect;
		// Keeps the toggle button's texture consistent with the stored music setting: MouseUp when
		// music plays, MouseDown when it is stopped.
		if (!GamePlay.StopMusic)
		{
			GameObject.Find("MusicOn_Off").guiTexture.texture = ((MenuItemNew)GameObject.Find("MusicOn_Off").GetComponent(typeof(MenuItemNew))).ButtonTexture.MouseUp;
			GameObject.Find("Music_Level").audio.Play();
		}
		else
		{
			GameObject.Find("MusicOn_Off").guiTexture.texture = ((MenuItemNew)GameObject.Find("MusicOn_Off").GetComponent(typeof(MenuItemNew))).ButtonTexture.MouseDown;
			GameObject.Find("Music_Level").audio.Stop();
		}
		// Shows round 1 out of AttacksCount, for example "1/5".
		GameObject.Find("PlayerRound").guiText.text = "1/" + AttacksCount;
		Steps = 0;
		WinSteps = 0;
		LevelNumber = 9;
		((GamePlay)GameObject.Find("GameManager").GetComponent(typeof(GamePlay))).CurrentLevel = LevelNumber;
		// The system cursor is hidden and the MouseCursor GUI texture is enabled in its place.
		Screen.showCursor = false;
		Screen.lockCursor = false;
		GameObject.Find("MouseCursor").guiTexture.enabled = true;
		GameObject.Find("NewEnemy_Window").guiTexture.enabled = true;
		GameObject.Find("Image_Window").guiTexture.enabled = true;
		GameObject.Find("OK_btn").guiTexture.enabled = true;
		// Leaves the game paused behind the new-enemy window. Update's wave logic does nothing
		// until GamePlay.StopGame becomes false.
		GamePlay.StopGame = true;
		((Save_Load_Game)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).LoadData();
		GameObject.Find("PlayerHealth").guiText.text = PlayerScript.Life.ToString();
		GameObject.Find("PlayerArmor").guiText.text = PlayerScript.Armor.ToString();
	}

	/// <summary>
	/// Configures the CreateObjects component on the named object for one wave. It resets
	/// CreatedNumber to 0 so that CheckAllEnemiesDied compares the new Count against a fresh tally.
	/// GameObject.Find returns null for an unknown name, and the cast then fails with a
	/// NullReferenceException.
	/// </summary>
	public virtual void Create(string ObjectName, float StartTime, float CreatingTime, int Count, string CarryType, int CarryCount, int Spawn)
	{
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).StartTime = StartTime;
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).TimeToCreate = CreatingTime;
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).Count = Count;
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).CreatedNumber = 0;
		// "Car" and "Plane" set the same two fields. Any other CarryType, including the empty
		// string, leaves SoilderCount and SpawnNum at whatever an earlier call set.
		if (CarryType == "Car")
		{
			((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).SoilderCount = CarryCount;
			((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).SpawnNum = Spawn;
		}
		else if (CarryType == "Plane")
		{
			((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).SoilderCount = CarryCount;
			((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).SpawnNum = Spawn;
		}
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).StartCreating = true;
	}

	/// <summary>
	/// A wave counts as finished only when each listed spawner has CreatedNumber at or above its
	/// Count and the "Enemys" object has no children left. Create_Aids_1 is not among the spawners
	/// checked, so its progress never holds back a wave.
	/// </summary>
	public virtual bool CheckAllEnemiesDied()
	{
		// Spawners that the current wave did not reconfigure keep their earlier Count and
		// CreatedNumber. For example, Create_Tanks_2 in wave 4 is still judged on its wave 3
		// values.
		return ((CreateObjects)GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Soilders_2").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Car_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Car_Soilders_2").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Helecopters_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopters_2").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Helecopters_3").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopters_3").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_1").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_2").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Tanks_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Tanks_1").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Tanks_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Tanks_2").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Tanks_3").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Tanks_3").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Stars_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Stars_1").GetComponent(typeof(CreateObjects))).Count && GameObject.Find("Enemys").transform.childCount == 0;
	}

	public virtual void Update()
	{
		// While the game is paused, nothing advances, but time still passes. A TimeToStart
		// deadline can therefore already be past when play resumes.
		if (!GamePlay.StopGame && !Win_Level)
		{
			// Step 0 only moves on to 1, so the first wave starts one unpaused frame after play
			// begins, with no delay.
			if (Steps == 0)
			{
				Steps = 1;
			}
			else if (Steps == 1)
			{
				// The Random.Range int overload returns 10 to 39 inclusive. The star spawner's
				// start time therefore varies from one play to the next.
				Create("Create_Stars_1", UnityEngine.Random.Range(10, 40), 0, 1, string.Empty, 0, 0);
				Create("Create_Car_Soilders_1", 0, 25, 1, "Car", 3, 1);
				Create("Create_Car_Soilders_2", 5, 25, 1, "Car", 3, 3);
				Create("Create_Helecopters_1", 0, 30, 2, string.Empty, 0, 0);
				Create("Create_Helecopters_2", 5, 30, 2, string.Empty, 0, 0);
				Create("Create_Helecopters_3", 10, 30, 1, string.Empty, 0, 0);
				Create("Create_Helecopter_Soilders_1", 0, 30, 1, "Plane", 3, 1);
				Create("Create_Helecopter_Soilders_2", 10, 40, 1, "Plane", 3, 3);
				Create("Create_Tanks_1", 5, 20, 2, string.Empty, 0, 0);
				Create("Create_Tanks_2", 10, 20, 2, string.Empty, 0, 0);
				Create("Create_Tanks_3", 5, 20, 2, string.Empty, 0, 0);
				// Steps must leave 1 in the same frame, or the spawners would be reset on every
				// frame and CreatedNumber would never reach Count.
				Steps = 2;
			}
			else if (Steps == 2)
			{
				if (CheckAllEnemiesDied())
				{
					Steps = 3;
					DontRepeat = false;
					// Starts a 3-second pause that step 3 waits out before wave 2.
					TimeToStart = Time.time + 3f;
				}
			}
			else if (Steps == 3)
			{
				if (Time.time >= TimeToStart)
				{
					// The label is updated when the wave starts, not when the previous wave is
					// cleared, so "1/5" stays visible through the pause.
					GameObject.Find("PlayerRound").guiText.text = "2/" + AttacksCount;
					Steps = 4;
					Create("Create_Car_Soilders_1", 0, 25, 2, "Car", 5, 1);
					Create("Create_Car_Soilders_2", 5, 25, 2, "Car", 3, 3);
					Create("Create_Helecopters_1", 0, 20, 3, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 5, 30, 2, string.Empty, 0, 0);
					Create("Create_Helecopters_3", 10, 20, 2, string.Empty, 0, 0);
					Create("Create_Helecopter_Soilders_1", 0, 30, 1, "Plane", 5, 1);
					Create("Create_Helecopter_Soilders_2", 10, 40, 2, "Plane", 3, 3);
					Create("Create_Tanks_1", 0, 20, 3, string.Empty, 0, 0);
					Create("Create_Tanks_2", 5, 20, 3, string.Empty, 0, 0);
					Create("Create_Tanks_3", 10, 20, 2, string.Empty, 0, 0);
				}
			}
			else if (Steps == 4)
			{
				if (CheckAllEnemiesDied())
				{
					Steps = 5;
					DontRepeat = false;
					// For example, if the wave is cleared at Time.time 120.4, wave 3 begins on the
					// first frame at or after 123.4.
					TimeToStart = Time.time + 3f;
				}
			}
			else if (Steps == 5)
			{
				if (Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "3/" + AttacksCount;
					Steps = 6;
					Create("Create_Stars_1", UnityEngine.Random.Range(10, 40), 0, 1, string.Empty, 0, 0);
					// Range(0, 25) yields an integer from 0 to 24.
					Create("Create_Aids_1", UnityEngine.Random.Range(0, 25), 0, 1, string.Empty, 0, 0);
					Create("Create_Soilders_1", 0, 4, 5, string.Empty, 0, 0);
					Create("Create_Soilders_2", 0, 4, 5, string.Empty, 0, 0);
					Create("Create_Car_Soilders_1", 3, 20, 3, "Car", 5, 1);
					Create("Create_Car_Soilders_2", 8, 25, 3, "Car", 5, 3);
					Create("Create_Helecopters_1", 0, 20, 4, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 5, 20, 4, string.Empty, 0, 0);
					Create("Create_Helecopters_3", 10, 20, 3, string.Empty, 0, 0);
					Create("Create_Helecopter_Soilders_1", 0, 40, 2, "Plane", 5, 1);
					Create("Create_Helecopter_Soilders_2", 10, 30, 2, "Plane", 5, 3);
					Create("Create_Tanks_1", 5, 20, 4, string.Empty, 0, 0);
					Create("Create_Tanks_2", 10, 15, 4, string.Empty, 0, 0);
					Create("Create_Tanks_3", 5, 25, 4, string.Empty, 0, 0);
				}
			}
			else if (Steps == 6)
			{
				if (CheckAllEnemiesDied())
				{
					Steps = 7;
					DontRepeat = false;
					// The pause before wave 4 is 2 seconds; the other pauses are 3.
					TimeToStart = Time.time + 2f;
				}
			}
			else if (Steps == 7)
			{
				if (Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "4/" + AttacksCount;
					Steps = 8;
					Create("Create_Soilders_1", 0, 5, 5, string.Empty, 0, 0);
					Create("Create_Soilders_2", 5, 5, 5, string.Empty, 0, 0);
					Create("Create_Car_Soilders_1", 0, 20, 4, "Car", 3, 1);
					Create("Create_Car_Soilders_2", 10, 20, 4, "Car", 3, 3);
					Create("Create_Helecopters_1", 0, 15, 4, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 10, 25, 4, string.Empty, 0, 0);
					Create("Create_Helecopters_3", 15, 20, 4, string.Empty, 0, 0);
					Create("Create_Helecopter_Soilders_1", 10, 30, 3, "Plane", 3, 1);
					Create("Create_Helecopter_Soilders_2", 5, 25, 3, "Plane", 3, 3);
					Create("Create_Tanks_1", 0, 25, 4, string.Empty, 0, 0);
					// Create_Tanks_2 is not reconfigured in this wave.
					Create("Create_Tanks_3", 5, 20, 4, string.Empty, 0, 0);
				}
			}
			else if (Steps == 8)
			{
				if (CheckAllEnemiesDied())
				{
					Steps = 9;
					DontRepeat = false;
					TimeToStart = Time.time + 3f;
				}
			}
			else if (Steps == 9)
			{
				if (Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "5/" + AttacksCount;
					Steps = 10;
					Create("Create_Stars_1", UnityEngine.Random.Range(10, 40), 0, 1, string.Empty, 0, 0);
					Create("Create_Soilders_1", 0, 5, 7, string.Empty, 0, 0);
					Create("Create_Soilders_2", 5, 5, 7, string.Empty, 0, 0);
					Create("Create_Car_Soilders_1", 0, 25, 5, "Car", 4, 1);
					Create("Create_Car_Soilders_2", 10, 20, 4, "Car", 4, 3);
					Create("Create_Helecopters_1", 0, 20, 4, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 5, 20, 4, string.Empty, 0, 0);
					Create("Create_Helecopters_3", 10, 15, 4, string.Empty, 0, 0);
					Create("Create_Helecopter_Soilders_1", 0, 35, 3, "Plane", 5, 1);
					Create("Create_Helecopter_Soilders_2", 10, 25, 3, "Plane", 5, 3);
					Create("Create_Tanks_1", 0, 30, 4, string.Empty, 0, 0);
					Create("Create_Tanks_2", 10, 30, 4, string.Empty, 0, 0);
					Create("Create_Tanks_3", 15, 25, 3, string.Empty, 0, 0);
				}
			}
			else if (Steps == 10)
			{
				if (CheckAllEnemiesDied())
				{
					// Step 11 waits 3 more seconds after the final wave is cleared, then ends the
					// level.
					Steps = 11;
					DontRepeat = false;
					TimeToStart = Time.time + 3f;
				}
			}
			else if (Steps == 11)
			{
				if (Time.time >= TimeToStart)
				{
					// Resets the wave counter so the wave sequence would begin again from step 0
					// if play resumed. GamePlay.StopGame is set to true just below.
					Steps = 0;
					DontRepeat = false;
					Win_Level = true;
					GameObject.Find("PlayerCamera").camera.enabled = true;
					GameObject.Find("Camera_Plane").camera.enabled = false;
					GamePlay.StopGame = true;
					((Save_Load_Game)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).LoadData();
					int stars = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars;
					// Star award: only the improvement over the stored best is added to AllStars.
					// For example, a best of 1 and a run of 3 adds 2 and stores 3. A run of 1 or
					// less adds 0 and leaves the best as it is.
					int num = (int)PlayerScript.LevelStars[LevelNumber];
					if (stars > num)
					{
						stars -= num;
						PlayerScript.LevelStars[LevelNumber] = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars;
					}
					else
					{
						stars = 0;
					}
					PlayerScript.AllStars += stars;
					// The unlocked level is only raised, never lowered. Replaying an earlier level
					// leaves a higher unlock value in place.
					if (PlayerScript.OpendLevel_Number < LevelNumber + 1)
					{
						PlayerScript.OpendLevel_Number = LevelNumber + 1;
					}
					((Save_Load_Game)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).SaveData();
				}
			}
		}
		else if (Win_Level)
		{
			// Runs once. It makes the score window and its three buttons fully transparent before
			// enabling them, so they do not flash at full opacity, and it fills the five row
			// values from the player's tallies.
			if (WinSteps == 0)
			{
				Screen.lockCursor = false;
				GameObject.Find("MouseCursor").guiTexture.enabled = true;
				GameObject.Find("Score_window").audio.Play();
				Color color = GameObject.Find("Score_window").guiTexture.color;
				color.a = 0;
				GameObject.Find("Score_window").guiTexture.color = color;
				color = GameObject.Find("Next_Level").guiTexture.color;
				color.a = 0;
				GameObject.Find("Next_Level").guiTexture.color = color;
				color = GameObject.Find("Upgrade_Level").guiTexture.color;
				color.a = 0;
				GameObject.Find("Upgrade_Level").guiTexture.color = color;
				color = GameObject.Find("Repeat_Level").guiTexture.color;
				color.a = 0;
				GameObject.Find("Repeat_Level").guiTexture.color = color;
				GameObject.Find("Score_window").guiTexture.enabled = true;
				GameObject.Find("Next_Level").guiTexture.enabled = true;
				GameObject.Find("Upgrade_Level").guiTexture.enabled = true;
				GameObject.Find("Repeat_Level").guiTexture.enabled = true;
				GameObject.Find("Row_Value_1").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).SoildersKilled.ToString();
				GameObject.Find("Row_Value_2").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).CarsKilled.ToString();
				GameObject.Find("Row_Value_3").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).AirplanesKilled.ToString();
				GameObject.Find("Row_Value_4").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).TanksKilled.ToString();
				GameObject.Find("Row_Value_5").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars.ToString();
				WinSteps = 1;
			}
			else if (WinSteps == 1)
			{
				// Raises alpha by 0.05 on each frame, which takes about ten frames to reach 0.5.
				// The speed depends on frame rate, not on time.
				if (!(GameObject.Find("Score_window").guiTexture.color.a >= 0.5f))
				{
					Color color = GameObject.Find("Score_window").guiTexture.color;
					color.a += 0.05f;
					GameObject.Find("Score_window").guiTexture.color = color;
					color = GameObject.Find("Next_Level").guiTexture.color;
					color.a += 0.05f;
					GameObject.Find("Next_Level").guiTexture.color = color;
					color = GameObject.Find("Upgrade_Level").guiTexture.color;
					color.a += 0.05f;
					GameObject.Find("Upgrade_Level").guiTexture.color = color;
					color = GameObject.Find("Repeat_Level").guiTexture.color;
					color.a += 0.05f;
					GameObject.Find("Repeat_Level").guiTexture.color = color;
				}
				else
				{
					// Rows then appear every half second, starting with row 1.
					TimeToStart = Time.time + 0.5f;
					WinSteps = 2;
					RowNum = 1;
				}
			}
			else if (WinSteps == 2)
			{
				if (Time.time >= TimeToStart)
				{
					// Rows are looked up by name under Scores_Items, as "Row_" plus RowNum and
					// "Row_Value_" plus RowNum, so the child objects must be named Row_1 to Row_5
					// and Row_Value_1 to Row_Value_5.
					GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).guiTexture.enabled = true;
					GameObject.Find("Scores_Items").transform.Find("Row_Value_" + RowNum).guiText.enabled = true;
					GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).audio.Play();
					// After row 5, Win_Level is cleared. Because GamePlay.StopGame is still true,
					// neither branch of Update runs again until something changes one of these
					// flags.
					if (RowNum >= 5)
					{
						WinSteps = 0;
						Win_Level = false;
					}
					else
					{
						RowNum++;
						TimeToStart = Time.time + 0.5f;
					}
				}
			}
		}
	}
}
