/*
 * Runs one level as a state machine that advances a little on each frame. Start sizes the
 * full-screen overlays, sets the music toggle, loads saved data and pauses the game behind an
 * intro window. Update then runs four enemy waves: it configures spawner components through Create
 * and waits for CheckAllEnemiesDied before a short timed pause. After the last wave it records
 * stars and the unlocked level, saves, and sets Win_Level, which switches Update to fading in a
 * score window and revealing five result rows. Steps, WinSteps, DontRepeat, TimeToStart and RowNum
 * carry this progress between frames.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Level_7 : MonoBehaviour
{
	/// <summary>
	/// Public flag that switches Update from the wave sequence to the score sequence. Update sets
	/// it at the end of the final wave and clears it after the fifth score row is shown.
	/// </summary>
	public bool Win_Level;

	/// <summary>
	/// Denominator of the "n/AttacksCount" round label. The numerators 1 to 4 are literals in
	/// Update, so changing this value alone does not add or remove waves.
	/// </summary>
	private int AttacksCount;

	/// <summary>
	/// Wave state. 0 and 1 start wave 1. Even values 2, 4, 6 and 8 wait for the current wave to be
	/// cleared. Odd values 3, 5 and 7 wait out the pause before the next wave. Step 9 finishes the
	/// level.
	/// </summary>
	private int Steps;

	/// <summary>
	/// Score-screen state: 0 is one frame of setup, 1 is the fade-in, and 2 reveals the rows on a
	/// timer.
	/// </summary>
	private int WinSteps;

	/// <summary>
	/// Absolute Time.time deadline, shared by the pauses between waves and the delays between
	/// score-row reveals.
	/// </summary>
	private float TimeToStart;

	/// <summary>
	/// Latch that lets each wave's mid-wave reinforcement fire only once. It is cleared whenever a
	/// wave ends so the next wave can trigger its own.
	/// </summary>
	private bool DontRepeat;

	/// <summary>
	/// Index, from 1 to 5, of the next score row to reveal.
	/// </summary>
	private int RowNum;

	/// <summary>
	/// Assigned 7 in Start. It indexes PlayerScript.LevelStars and sets the level to unlock
	/// (LevelNumber + 1 = 8).
	/// </summary>
	private int LevelNumber;

	public Level_7()
	{
		// Start never changes this, so the labels read 1/4 through 4/4.
		AttacksCount = 4;
	}

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		PlayerScript.AirAttackStart = false;
		GameObject.Find("Attack_Target").renderer.enabled = false;
		// pixelInset is a Rect struct, so editing the local copy has no effect until it is
		// assigned back to the GUITexture.
		Rect progressInset = GameObject.Find("ActiveProgress").guiTexture.pixelInset;
		progressInset.height = 75;
		GameObject.Find("ActiveProgress").guiTexture.pixelInset = progressInset;
		Rect scopeInset = GameObject.Find("RPGScope").guiTexture.pixelInset;
		scopeInset.width = Screen.width;
		GameObject.Find("RPGScope").guiTexture.pixelInset = scopeInset;
		// Width and height are set in two separate read-modify-write passes. Each full-screen
		// overlay ends up the exact size of Screen.width by Screen.height.
		scopeInset = GameObject.Find("RPGScope").guiTexture.pixelInset;
		scopeInset.height = Screen.height;
		GameObject.Find("RPGScope").guiTexture.pixelInset = scopeInset;
		Rect diedInset = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		diedInset.width = Screen.width;
		GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = diedInset;
		diedInset = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		diedInset.height = Screen.height;
		GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = diedInset;
		Rect pauseInset = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		pauseInset.width = Screen.width;
		GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = pauseInset;
		pauseInset = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		pauseInset.height = Screen.height;
		GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = pauseInset;
		Rect scoreInset = GameObject.Find("Score_window").guiTexture.pixelInset;
		scoreInset.width = Screen.width;
		GameObject.Find("Score_window").guiTexture.pixelInset = scoreInset;
		scoreInset = GameObject.Find("Score_window").guiTexture.pixelInset;
		scoreInset.height = Screen.height;
		GameObject.Find("Score_window").guiTexture.pixelInset = scoreInset;
		// The toggle shows its MouseUp texture while music plays and its MouseDown texture when
		// GamePlay.StopMusic is set, so it matches the audio state.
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
		GameObject.Find("PlayerRound").guiText.text = "1/" + AttacksCount;
		Steps = 0;
		WinSteps = 0;
		LevelNumber = 7;
		((GamePlay)GameObject.Find("GameManager").GetComponent(typeof(GamePlay))).CurrentLevel = LevelNumber;
		// The system cursor is hidden and replaced by the MouseCursor texture, and the intro
		// window with its OK button is shown.
		Screen.showCursor = false;
		Screen.lockCursor = false;
		GameObject.Find("MouseCursor").guiTexture.enabled = true;
		GameObject.Find("NewEnemy_Window").guiTexture.enabled = true;
		GameObject.Find("Image_Window").guiTexture.enabled = true;
		GameObject.Find("OK_btn").guiTexture.enabled = true;
		// Update's wave branch does nothing while StopGame is true, and this class only ever sets
		// it to true.
		GamePlay.StopGame = true;
		((Save_Load_Game)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).LoadData();
		GameObject.Find("PlayerHealth").guiText.text = PlayerScript.Life.ToString();
		GameObject.Find("PlayerArmor").guiText.text = PlayerScript.Armor.ToString();
	}

	/// <summary>
	/// Configures one named spawner's CreateObjects component and starts it. It resets
	/// CreatedNumber to 0, so calling it again on a running spawner restarts that spawner's count;
	/// the reinforcements rely on this. SoilderCount and SpawnNum are written only for "Car",
	/// "Plane" or "Boat". For any other CarryType they keep their earlier values.
	/// </summary>
	public virtual void Create(string ObjectName, float StartTime, float CreatingTime, int Count, string CarryType, int CarryCount, int Spawn)
	{
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).StartTime = StartTime;
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).TimeToCreate = CreatingTime;
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).Count = Count;
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).CreatedNumber = 0;
		if (CarryType == "Car" || CarryType == "Plane" || CarryType == "Boat")
		{
			((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).SoilderCount = CarryCount;
			((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).SpawnNum = Spawn;
		}
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).StartCreating = true;
	}

	/// <summary>
	/// Returns true only when every spawner in the list has CreatedNumber &gt;= Count and the
	/// "Enemys" object has no children. For example, Count 5 with CreatedNumber 4 returns false
	/// even when no enemies remain. Spawners that a wave does not restart keep their finished
	/// counts from an earlier wave, so they do not block the check. Create_Aids_1 is not checked.
	/// </summary>
	public virtual bool CheckAllEnemiesDied()
	{
		// Any unfinished spawner or remaining child selects 0, and 0 != 0 yields false.
		return ((!(((CreateObjects)GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects))).Count) || !(((CreateObjects)GameObject.Find("Create_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Soilders_2").GetComponent(typeof(CreateObjects))).Count) || !(((CreateObjects)GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects))).Count) || !(((CreateObjects)GameObject.Find("Create_Car_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Car_Soilders_2").GetComponent(typeof(CreateObjects))).Count) || !(((CreateObjects)GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects))).Count) || !(((CreateObjects)GameObject.Find("Create_Helecopters_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopters_2").GetComponent(typeof(CreateObjects))).Count) || !(((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_1").GetComponent(typeof(CreateObjects))).Count) || !(((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_2").GetComponent(typeof(CreateObjects))).Count) || !(((CreateObjects)GameObject.Find("Create_Tanks_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Tanks_1").GetComponent(typeof(CreateObjects))).Count) || !(((CreateObjects)GameObject.Find("Create_Tanks_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Tanks_2").GetComponent(typeof(CreateObjects))).Count) || !(((CreateObjects)GameObject.Find("Create_Stars_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Stars_1").GetComponent(typeof(CreateObjects))).Count) || GameObject.Find("Enemys").transform.childCount != 0) ? 0 : 1) != 0;
	}

	public virtual void Update()
	{
		// The score branch is tested with else-if and ignores StopGame, so it keeps running after
		// the final wave pauses the game.
		if (!GamePlay.StopGame && !Win_Level)
		{
			if (Steps == 0)
			{
				// Step 0 only advances the state, so wave 1 is launched on the next frame that is
				// not paused.
				Steps = 1;
			}
			else if (Steps == 1)
			{
				// Arguments are start delay, interval, count, carry type, carry count and spawn
				// index. The two car spawners each carry 3 soldiers, at spawn indices 1 and 3.
				Create("Create_Soilders_1", 0f, 4f, 5, string.Empty, 0, 0);
				Create("Create_Soilders_2", 0f, 4f, 5, string.Empty, 0, 0);
				Create("Create_Car_Soilders_1", 5f, 15f, 4, "Car", 3, 1);
				Create("Create_Car_Soilders_2", 0f, 15f, 4, "Car", 3, 3);
				Create("Create_Helecopters_1", 5f, 15f, 3, string.Empty, 0, 0);
				Create("Create_Helecopters_2", 10f, 15f, 3, string.Empty, 0, 0);
				Create("Create_Tanks_1", 0f, 20f, 3, string.Empty, 0, 0);
				Create("Create_Tanks_2", 0f, 20f, 3, string.Empty, 0, 0);
				// Moving straight to step 2 ensures these Create calls run on one frame only.
				Steps = 2;
			}
			else if (Steps == 2)
			{
				// When Helecopters_1 has made its second helicopter, both soldier spawners restart
				// with 6 more soldiers each after 5 seconds. Their Count becomes 6 and
				// CreatedNumber becomes 0, so the wave cannot end until these soldiers are out
				// too.
				if (!DontRepeat && ((CreateObjects)GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects))).CreatedNumber == 2)
				{
					Create("Create_Soilders_1", 5f, 4f, 6, string.Empty, 0, 0);
					Create("Create_Soilders_2", 5f, 4f, 6, string.Empty, 0, 0);
					DontRepeat = true;
				}
				if (CheckAllEnemiesDied())
				{
					Steps = 3;
					DontRepeat = false;
					// Sets a 3-second pause before wave 2.
					TimeToStart = Time.time + 3f;
				}
			}
			else if (Steps == 3)
			{
				if (Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "2/" + AttacksCount;
					Steps = 4;
					// Random.Range with int arguments returns 10 to 39 and never 40; the result
					// becomes the star spawner's start delay. Tanks_2 is not restarted in this
					// wave, so its finished wave 1 count still passes the check.
					Create("Create_Stars_1", UnityEngine.Random.Range(10, 40), 0f, 1, string.Empty, 0, 0);
					Create("Create_Aids_1", 0f, 0f, 1, string.Empty, 0, 0);
					Create("Create_Soilders_1", 0f, 4f, 5, string.Empty, 0, 0);
					Create("Create_Soilders_2", 0f, 4f, 5, string.Empty, 0, 0);
					Create("Create_Car_Soilders_1", 5f, 15f, 4, "Car", 5, 1);
					Create("Create_Car_Soilders_2", 0f, 15f, 4, "Car", 5, 3);
					Create("Create_Helecopters_1", 5f, 15f, 3, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 10f, 15f, 3, string.Empty, 0, 0);
					Create("Create_Tanks_1", 0f, 15f, 3, string.Empty, 0, 0);
				}
			}
			else if (Steps == 4)
			{
				// The wave 2 reinforcement restarts only the first soldier spawner, with 3
				// soldiers and no delay.
				if (!DontRepeat && ((CreateObjects)GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects))).CreatedNumber == 2)
				{
					Create("Create_Soilders_1", 0f, 4f, 3, string.Empty, 0, 0);
					DontRepeat = true;
				}
				if (CheckAllEnemiesDied())
				{
					Steps = 5;
					DontRepeat = false;
					TimeToStart = Time.time + 3f;
				}
			}
			else if (Steps == 5)
			{
				if (Time.time >= TimeToStart)
				{
					// Wave 3 raises the car carry count to 5 and restarts both tank spawners with
					// fewer units.
					GameObject.Find("PlayerRound").guiText.text = "3/" + AttacksCount;
					Steps = 6;
					Create("Create_Stars_1", UnityEngine.Random.Range(10, 40), 0f, 1, string.Empty, 0, 0);
					Create("Create_Aids_1", 0f, 0f, 1, string.Empty, 0, 0);
					Create("Create_Soilders_1", 0f, 4f, 5, string.Empty, 0, 0);
					Create("Create_Soilders_2", 0f, 4f, 5, string.Empty, 0, 0);
					Create("Create_Car_Soilders_1", 5f, 15f, 3, "Car", 5, 1);
					Create("Create_Car_Soilders_2", 0f, 15f, 3, "Car", 5, 3);
					Create("Create_Helecopters_1", 5f, 15f, 3, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 10f, 20f, 2, string.Empty, 0, 0);
					Create("Create_Tanks_1", 0f, 15f, 3, string.Empty, 0, 0);
					Create("Create_Tanks_2", 10f, 20f, 2, string.Empty, 0, 0);
				}
			}
			else if (Steps == 6)
			{
				// The wave 3 reinforcement is two soldiers per side, started at once.
				if (!DontRepeat && ((CreateObjects)GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects))).CreatedNumber == 2)
				{
					Create("Create_Soilders_1", 0f, 4f, 2, string.Empty, 0, 0);
					Create("Create_Soilders_2", 0f, 4f, 2, string.Empty, 0, 0);
					DontRepeat = true;
				}
				if (CheckAllEnemiesDied())
				{
					Steps = 7;
					DontRepeat = false;
					// Only a 2-second pause before the final wave.
					TimeToStart = Time.time + 2f;
				}
			}
			else if (Steps == 7)
			{
				if (Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "4/" + AttacksCount;
					Steps = 8;
					// Wave 4 has no Create_Aids_1 call.
					Create("Create_Stars_1", UnityEngine.Random.Range(10, 40), 0f, 1, string.Empty, 0, 0);
					Create("Create_Soilders_1", 0f, 4f, 6, string.Empty, 0, 0);
					Create("Create_Soilders_2", 0f, 4f, 6, string.Empty, 0, 0);
					Create("Create_Car_Soilders_1", 5f, 15f, 6, "Car", 5, 1);
					Create("Create_Car_Soilders_2", 0f, 15f, 6, "Car", 5, 3);
					Create("Create_Helecopters_1", 5f, 20f, 4, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 10f, 20f, 4, string.Empty, 0, 0);
					Create("Create_Tanks_1", 0f, 20f, 4, string.Empty, 0, 0);
					Create("Create_Tanks_2", 10f, 20f, 1, string.Empty, 0, 0);
				}
			}
			else if (Steps == 8)
			{
				// In this wave Helecopters_1 has Count 4, so the reinforcement waits for its third
				// helicopter instead of its second.
				if (!DontRepeat && ((CreateObjects)GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects))).CreatedNumber == 3)
				{
					Create("Create_Soilders_1", 5f, 4f, 4, string.Empty, 0, 0);
					Create("Create_Soilders_2", 0f, 4f, 4, string.Empty, 0, 0);
					DontRepeat = true;
				}
				if (CheckAllEnemiesDied())
				{
					Steps = 9;
					DontRepeat = false;
					TimeToStart = Time.time + 3f;
				}
			}
			else if (Steps == 9 && Time.time >= TimeToStart)
			{
				// Step 9 runs once after the 3-second pause. Steps returns to 0 and Win_Level is
				// set, so the wave branch stops on the next frame.
				Steps = 0;
				DontRepeat = false;
				Win_Level = true;
				GameObject.Find("PlayerCamera").camera.enabled = true;
				GameObject.Find("Camera_Plane").camera.enabled = false;
				GamePlay.StopGame = true;
				((Save_Load_Game)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).LoadData();
				int stars = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars;
				// The best star count saved for this level, read from the static table.
				int savedStars = (int)PlayerScript.LevelStars[LevelNumber];
				// Only an improvement is added. Earning 3 with 1 saved adds 2 to AllStars and
				// stores 3. Earning 1 with 3 saved adds 0 and keeps 3.
				if (stars > savedStars)
				{
					stars = stars - savedStars;
					PlayerScript.LevelStars[LevelNumber] = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars;
				}
				else
				{
					stars = 0;
				}
				PlayerScript.AllStars += stars;
				// Never lowers the unlocked level. A player already past level 8 keeps that
				// progress, and the SaveData call that follows persists it.
				if (PlayerScript.OpendLevel_Number < LevelNumber + 1)
				{
					PlayerScript.OpendLevel_Number = LevelNumber + 1;
				}
				((Save_Load_Game)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).SaveData();
			}
		}
		else if (Win_Level)
		{
			// Alphas are zeroed before the textures are enabled, so the score screen does not
			// flash at full opacity on its first frame.
			if (WinSteps == 0)
			{
				Screen.lockCursor = false;
				GameObject.Find("MouseCursor").guiTexture.enabled = true;
				GameObject.Find("Score_window").audio.Play();
				Color scoreColor = GameObject.Find("Score_window").guiTexture.color;
				scoreColor.a = 0f;
				GameObject.Find("Score_window").guiTexture.color = scoreColor;
				Color nextColor = GameObject.Find("Next_Level").guiTexture.color;
				nextColor.a = 0f;
				GameObject.Find("Next_Level").guiTexture.color = nextColor;
				Color upgradeColor = GameObject.Find("Upgrade_Level").guiTexture.color;
				upgradeColor.a = 0f;
				GameObject.Find("Upgrade_Level").guiTexture.color = upgradeColor;
				Color repeatColor = GameObject.Find("Repeat_Level").guiTexture.color;
				repeatColor.a = 0f;
				GameObject.Find("Repeat_Level").guiTexture.color = repeatColor;
				GameObject.Find("Score_window").guiTexture.enabled = true;
				GameObject.Find("Next_Level").guiTexture.enabled = true;
				GameObject.Find("Upgrade_Level").guiTexture.enabled = true;
				GameObject.Find("Repeat_Level").guiTexture.enabled = true;
				// Each row value is copied once from the PlayerScript counters, and the rows stay
				// hidden until WinSteps 2.
				GameObject.Find("Row_Value_1").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).SoildersKilled.ToString();
				GameObject.Find("Row_Value_2").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).CarsKilled.ToString();
				GameObject.Find("Row_Value_3").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).TanksKilled.ToString();
				GameObject.Find("Row_Value_4").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).AirplanesKilled.ToString();
				GameObject.Find("Row_Value_5").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars.ToString();
				WinSteps = 1;
			}
			else if (WinSteps == 1)
			{
				// Each frame adds 0.05 alpha to all four textures. Starting from 0, about ten
				// frames reach 0.5. The fade is tied to frame rate, not time. Only Score_window's
				// alpha is tested, and the others keep pace because all four start at 0.
				if (!(GameObject.Find("Score_window").guiTexture.color.a >= 0.5f))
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
					// A half-second wait before the first row appears.
					TimeToStart = Time.time + 0.5f;
					WinSteps = 2;
					RowNum = 1;
				}
			}
			else if (WinSteps == 2 && Time.time >= TimeToStart)
			{
				// Each reveal enables row RowNum's texture and value text under Scores_Items and
				// plays its sound.
				GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).guiTexture.enabled = true;
				GameObject.Find("Scores_Items").transform.Find("Row_Value_" + RowNum).guiText.enabled = true;
				GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).audio.Play();
				// After row 5 both flags reset. With StopGame still true and Win_Level false,
				// neither Update branch runs again.
				if (RowNum >= 5)
				{
					WinSteps = 0;
					Win_Level = false;
				}
				else
				{
					RowNum++;
					// The rows appear 0.5 seconds apart, so all five show about 2 seconds after
					// the first.
					TimeToStart = Time.time + 0.5f;
				}
			}
		}
	}
}
