/*
 * Runs a six-round wave level and then its score screen. Start sizes the full-screen GUI textures,
 * syncs the music toggle, registers level 8 with GamePlay, shows the new-enemy window and pauses
 * play through GamePlay.StopGame. While play is not paused, Update steps through a Steps state
 * machine: it waits a frame, launches a wave by configuring spawners through Create, then polls
 * CheckAllEnemiesDied until the wave is cleared, pauses for a few seconds and launches the next
 * wave. After the sixth wave it records stars and unlocks the next level, saves, and sets
 * Win_Level, which makes Update switch to a WinSteps sequence that fades in the score window and
 * reveals one row at a time.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable]
public class Level_8 : MonoBehaviour
{
	/// <summary>
	/// Set true once the sixth wave is cleared; while it is true Update runs only the score-screen
	/// sequence, which sets it back to false after the last row.
	/// </summary>
	public bool Win_Level;
	/// <summary>
	/// Total number of rounds, used as the denominator of the PlayerRound label, for example "3/6".
	/// </summary>
	private int AttacksCount;
	/// <summary>
	/// Level state: 0 and 1 each take one frame, even values from 2 to 12 wait for a wave to be
	/// cleared, odd values from 3 to 11 wait for TimeToStart and then launch the next wave, and 13
	/// finishes the level.
	/// </summary>
	private int Steps;
	/// <summary>
	/// Score-screen phase: 0 sets it up, 1 fades it in, and 2 reveals the rows on a timer.
	/// </summary>
	private int WinSteps;
	/// <summary>
	/// Time.time deadline shared by the pauses between waves and the half-second gaps between score
	/// rows.
	/// </summary>
	private float TimeToStart;
	/// <summary>
	/// Makes sure the extra helicopter-soldier batch in round 6 is configured only once; it is
	/// cleared whenever a wave is cleared.
	/// </summary>
	private bool DontRepeat;
	/// <summary>
	/// Next score row to reveal, from 1 to 6.
	/// </summary>
	private int RowNum;
	/// <summary>
	/// Set to 8 in Start; it indexes PlayerScript.LevelStars and is the base for unlocking level 9.
	/// </summary>
	private int LevelNumber;

	/// <summary>
	/// AttacksCount is set here, so it already holds 6 when Start builds the first round label.
	/// </summary>
	public Level_8()
	{
		AttacksCount = 6;
	}

	public virtual void Awake()
	{
	}

	/// <summary>
	/// Rect and Color are structs, so every GUI change below copies the value, edits the copy and
	/// assigns it back; editing the property result in place would not compile. Every name passed
	/// to GameObject.Find must exist in the scene, otherwise the chained member access throws.
	/// </summary>
	public virtual void Start()
	{
		PlayerScript.AirAttackStart = false;
		// The height of ActiveProgress is fixed at 75 pixels, and the width and height of the
		// screens and windows below are stretched to the current screen size.
		GameObject.Find("Attack_Target").renderer.enabled = false;
		Rect rect = GameObject.Find("ActiveProgress").guiTexture.pixelInset;
		rect.height = 75;
		GameObject.Find("ActiveProgress").guiTexture.pixelInset = rect;
		Rect pixelInset = GameObject.Find("RPGScope").guiTexture.pixelInset;
		pixelInset.width = Screen.width;
		GameObject.Find("RPGScope").guiTexture.pixelInset = pixelInset;
		Rect rect2 = GameObject.Find("RPGScope").guiTexture.pixelInset;
		rect2.height = Screen.height;
		GameObject.Find("RPGScope").guiTexture.pixelInset = rect2;
		Rect rect3 = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		rect3.width = Screen.width;
		GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = rect3;
		Rect rect4 = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		rect4.height = Screen.height;
		GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = rect4;
		Rect rect5 = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		rect5.width = Screen.width;
		GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = rect5;
		Rect rect6 = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		rect6.height = Screen.height;
		GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = rect6;
		Rect rect7 = GameObject.Find("Score_window").guiTexture.pixelInset;
		rect7.width = Screen.width;
		GameObject.Find("Score_window").guiTexture.pixelInset = rect7;
		Rect rect8 = GameObject.Find("Score_window").guiTexture.pixelInset;
		rect8.height = Screen.height;
		GameObject.Find("Score_window").guiTexture.pixelInset = rect8;
		// The toggle shows its MouseUp texture while music plays and its MouseDown texture while
		// music is off.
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
		LevelNumber = 8;
		((GamePlay)GameObject.Find("GameManager").GetComponent(typeof(GamePlay))).CurrentLevel = LevelNumber;
		Screen.showCursor = false;
		Screen.lockCursor = false;
		GameObject.Find("MouseCursor").guiTexture.enabled = true;
		GameObject.Find("NewEnemy_Window").guiTexture.enabled = true;
		GameObject.Find("Image_Window").guiTexture.enabled = true;
		GameObject.Find("OK_btn").guiTexture.enabled = true;
		// While StopGame is true, Update's wave branch stays idle, so no spawner is configured
		// until the flag is cleared.
		GamePlay.StopGame = true;
		((Save_Load_Game)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).LoadData();
		GameObject.Find("PlayerHealth").guiText.text = PlayerScript.Life.ToString();
		GameObject.Find("PlayerArmor").guiText.text = PlayerScript.Armor.ToString();
	}

	/// <summary>
	/// Configures one spawner component named ObjectName for a wave. It resets CreatedNumber to 0,
	/// so the same spawner can be reused in every round, and CheckAllEnemiesDied compares that
	/// counter against Count. StartCreating is set last, after all the other parameters are in
	/// place. For example, Create("Create_Boat_2", 5f, 15f, 3, "Boat", 1, 2) asks for 3 boats, each
	/// carrying 1 soldier at spawn 2.
	/// </summary>
	public virtual void Create(string ObjectName, float StartTime, float CreatingTime, int Count, string CarryType, int CarryCount, int Spawn)
	{
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).StartTime = StartTime;
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).TimeToCreate = CreatingTime;
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).Count = Count;
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).CreatedNumber = 0;
		// SoilderCount and SpawnNum are written only for these carrier types; for "Ship" or an
		// empty type they keep whatever values they held before.
		if (CarryType == "Car" || CarryType == "Plane" || CarryType == "Boat")
		{
			((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).SoilderCount = CarryCount;
			((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).SpawnNum = Spawn;
		}
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).StartCreating = true;
	}

	/// <summary>
	/// Returns true only when each of the 18 listed spawners has CreatedNumber at or above its
	/// Count and the Enemys object has no children. Create_Aids_1 is not checked, so it never holds
	/// a round open. A spawner that was not used in the current round still passes as long as its
	/// last batch has finished.
	/// </summary>
	public virtual bool CheckAllEnemiesDied()
	{
		return ((CreateObjects)GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Soilders_2").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Car_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Car_Soilders_2").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Helecopters_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopters_2").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_1").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_2").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Boat_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Boat_1").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Boat_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Boat_2").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Boat_3").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Boat_3").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Ship_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Ship_1").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Ship_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Ship_2").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Ship_3").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Ship_3").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Ship_4").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Ship_4").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Ship_5").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Ship_5").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Ship_6").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Ship_6").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)GameObject.Find("Create_Stars_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Stars_1").GetComponent(typeof(CreateObjects))).Count && GameObject.Find("Enemys").transform.childCount == 0;
	}

	public virtual void Update()
	{
		// Wave logic runs only while play is not paused and the score screen is not active.
		if (!GamePlay.StopGame && !Win_Level)
		{
			// Step 0 spends one frame before the first wave is launched.
			if (Steps == 0)
			{
				Steps = 1;
				return;
			}
			if (Steps == 1)
			{
				// Round 1 uses only the six ship spawners, two ships each. For example, Ship_2
				// starts at 5 and then creates at a 10 interval, as passed to the spawner.
				Create("Create_Ship_1", 0f, 15f, 2, "Ship", 0, 0);
				Create("Create_Ship_2", 5f, 10f, 2, "Ship", 0, 0);
				Create("Create_Ship_3", 10f, 20f, 2, "Ship", 0, 0);
				Create("Create_Ship_4", 10f, 15f, 2, "Ship", 0, 0);
				Create("Create_Ship_5", 5f, 15f, 2, "Ship", 0, 0);
				Create("Create_Ship_6", 0f, 10f, 2, "Ship", 0, 0);
				Steps = 2;
				return;
			}
			if (Steps == 2)
			{
				// Once the wave is cleared, the next wave is scheduled 3 seconds later; the label
				// is updated only when that wave actually starts.
				if (CheckAllEnemiesDied())
				{
					Steps = 3;
					DontRepeat = false;
					TimeToStart = Time.time + 3f;
					return;
				}
			}
			else if (Steps == 3)
			{
				if (Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "2/" + AttacksCount;
					Steps = 4;
					// Random.Range with int arguments excludes the maximum, so the stars spawner
					// starts after 10 to 39, converted to a float.
					Create("Create_Stars_1", (float)Random.Range(10, 40), 0f, 1, string.Empty, 0, 0);
					Create("Create_Boat_2", 5f, 15f, 3, "Boat", 1, 2);
					Create("Create_Boat_3", 5f, 20f, 3, "Boat", 1, 3);
					Create("Create_Ship_1", 0f, 15f, 2, "Ship", 0, 0);
					Create("Create_Ship_2", 5f, 20f, 2, "Ship", 0, 0);
					Create("Create_Ship_3", 10f, 30f, 2, "Ship", 0, 0);
					Create("Create_Ship_4", 10f, 30f, 2, "Ship", 0, 0);
					Create("Create_Ship_5", 5f, 25f, 2, "Ship", 0, 0);
					Create("Create_Ship_6", 0f, 15f, 2, "Ship", 0, 0);
					return;
				}
			}
			else if (Steps == 4)
			{
				if (CheckAllEnemiesDied())
				{
					Steps = 5;
					DontRepeat = false;
					TimeToStart = Time.time + 3f;
					return;
				}
			}
			else if (Steps == 5)
			{
				if (Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "3/" + AttacksCount;
					Steps = 6;
					Create("Create_Helecopters_1", 5f, 15f, 3, string.Empty, 0, 0);
					Create("Create_Boat_1", 0f, 15f, 3, "Boat", 1, 1);
					Create("Create_Boat_2", 5f, 25f, 3, "Boat", 1, 2);
					Create("Create_Boat_3", 10f, 20f, 3, "Boat", 1, 3);
					Create("Create_Ship_1", 0f, 20f, 2, "Ship", 0, 0);
					Create("Create_Ship_2", 5f, 25f, 2, "Ship", 0, 0);
					Create("Create_Ship_3", 10f, 30f, 2, "Ship", 0, 0);
					Create("Create_Ship_4", 10f, 30f, 2, "Ship", 0, 0);
					Create("Create_Ship_5", 5f, 25f, 2, "Ship", 0, 0);
					Create("Create_Ship_6", 0f, 20f, 2, "Ship", 0, 0);
					return;
				}
			}
			else if (Steps == 6)
			{
				if (CheckAllEnemiesDied())
				{
					Steps = 7;
					DontRepeat = false;
					// The pause after round 3 is 2 seconds, while the other pauses are 3 seconds.
					TimeToStart = Time.time + 2f;
					return;
				}
			}
			else if (Steps == 7)
			{
				if (Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "4/" + AttacksCount;
					Steps = 8;
					Create("Create_Stars_1", (float)Random.Range(10, 40), 0f, 1, string.Empty, 0, 0);
					// The aid spawner has a start time and interval of 0 and creates one item.
					Create("Create_Aids_1", 0f, 0f, 1, string.Empty, 0, 0);
					Create("Create_Helecopters_1", 5f, 20f, 3, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 10f, 20f, 3, string.Empty, 0, 0);
					Create("Create_Boat_1", 0f, 10f, 3, "Boat", 1, 1);
					Create("Create_Boat_2", 5f, 15f, 4, "Boat", 1, 2);
					Create("Create_Boat_3", 10f, 20f, 3, "Boat", 1, 3);
					Create("Create_Ship_1", 25f, 30f, 2, "Ship", 0, 0);
					Create("Create_Ship_2", 0f, 20f, 2, "Ship", 0, 0);
					Create("Create_Ship_3", 15f, 35f, 2, "Ship", 0, 0);
					Create("Create_Ship_4", 15f, 35f, 2, "Ship", 0, 0);
					Create("Create_Ship_5", 0f, 20f, 2, "Ship", 0, 0);
					Create("Create_Ship_6", 25f, 30f, 2, "Ship", 0, 0);
					return;
				}
			}
			else if (Steps == 8)
			{
				if (CheckAllEnemiesDied())
				{
					Steps = 9;
					DontRepeat = false;
					TimeToStart = Time.time + 3f;
					return;
				}
			}
			else if (Steps == 9)
			{
				if (Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "5/" + AttacksCount;
					Steps = 10;
					Create("Create_Aids_1", 0f, 0f, 1, string.Empty, 0, 0);
					Create("Create_Helecopters_1", 5f, 15f, 4, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 10f, 25f, 4, string.Empty, 0, 0);
					// The "Plane" type makes Create pass the carry values, so each of these
					// helicopters carries 3 soldiers at spawn 1.
					Create("Create_Helecopter_Soilders_1", 0f, 20f, 2, "Plane", 3, 1);
					Create("Create_Boat_1", 0f, 10f, 2, "Boat", 1, 1);
					Create("Create_Boat_2", 5f, 15f, 2, "Boat", 1, 2);
					Create("Create_Boat_3", 10f, 20f, 2, "Boat", 1, 3);
					Create("Create_Ship_1", 0f, 25f, 2, "Ship", 0, 0);
					Create("Create_Ship_2", 30f, 30f, 1, "Ship", 0, 0);
					Create("Create_Ship_3", 15f, 35f, 1, "Ship", 0, 0);
					Create("Create_Ship_4", 15f, 35f, 2, "Ship", 0, 0);
					Create("Create_Ship_5", 30f, 30f, 1, "Ship", 0, 0);
					return;
				}
			}
			else if (Steps == 10)
			{
				if (CheckAllEnemiesDied())
				{
					Steps = 11;
					DontRepeat = false;
					TimeToStart = Time.time + 3f;
					return;
				}
			}
			else if (Steps == 11)
			{
				if (Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "6/" + AttacksCount;
					Steps = 12;
					Create("Create_Stars_1", (float)Random.Range(10, 40), 0f, 1, string.Empty, 0, 0);
					Create("Create_Aids_1", 0f, 0f, 1, string.Empty, 0, 0);
					Create("Create_Helecopters_1", 5f, 20f, 5, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 10f, 20f, 5, string.Empty, 0, 0);
					Create("Create_Helecopter_Soilders_1", 0f, 25f, 2, "Plane", 3, 1);
					Create("Create_Boat_1", 0f, 10f, 3, "Boat", 1, 1);
					Create("Create_Boat_2", 5f, 15f, 3, "Boat", 1, 2);
					Create("Create_Boat_3", 15f, 20f, 3, "Boat", 1, 3);
					Create("Create_Ship_1", 0f, 25f, 2, "Ship", 0, 0);
					Create("Create_Ship_2", 30f, 30f, 2, "Ship", 0, 0);
					Create("Create_Ship_3", 10f, 35f, 2, "Ship", 0, 0);
					Create("Create_Ship_4", 15f, 35f, 1, "Ship", 0, 0);
					Create("Create_Ship_5", 35f, 30f, 1, "Ship", 0, 0);
					Create("Create_Ship_6", 5f, 20f, 2, "Ship", 0, 0);
					return;
				}
			}
			else if (Steps == 12)
			{
				// In round 6, once Helecopters_1 has created 4 of its 5 helicopters,
				// Helecopter_Soilders_1 is reconfigured for one more carrier. Create resets
				// CreatedNumber, so this restarts that spawner even if its first batch of 2 is
				// still running. DontRepeat stops the reconfiguration from happening again on
				// later frames while the count is still 4.
				if (!DontRepeat && ((CreateObjects)GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects))).CreatedNumber == 4)
				{
					Create("Create_Helecopter_Soilders_1", 0f, 20f, 1, "Plane", 3, 1);
					DontRepeat = true;
				}
				if (CheckAllEnemiesDied())
				{
					Steps = 13;
					DontRepeat = false;
					TimeToStart = Time.time + 3f;
					return;
				}
			}
			else if (Steps == 13 && Time.time >= TimeToStart)
			{
				Steps = 0;
				DontRepeat = false;
				Win_Level = true;
				GameObject.Find("PlayerCamera").camera.enabled = true;
				GameObject.Find("Camera_Plane").camera.enabled = false;
				// With StopGame true the wave branch is skipped, while the else-if on Win_Level
				// lets the score sequence run from the next frame on.
				GamePlay.StopGame = true;
				((Save_Load_Game)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).LoadData();
				int stars = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars;
				int savedStars = (int)PlayerScript.LevelStars[LevelNumber];
				if (stars > savedStars)
				{
					stars -= savedStars;
					PlayerScript.LevelStars[LevelNumber] = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars;
				}
				else
				{
					stars = 0;
				}
				PlayerScript.AllStars += stars;
				// Level 9 is unlocked unless a higher level is already open.
				if (PlayerScript.OpendLevel_Number < LevelNumber + 1)
				{
					PlayerScript.OpendLevel_Number = LevelNumber + 1;
				}
				((Save_Load_Game)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).SaveData();
				return;
			}
		}
		else if (Win_Level)
		{
			// The score window and its three buttons are enabled at alpha 0 and faded in later;
			// the six row values are filled now, while the rows themselves stay hidden until phase
			// 2.
			if (WinSteps == 0)
			{
				Screen.lockCursor = false;
				GameObject.Find("MouseCursor").guiTexture.enabled = true;
				GameObject.Find("Score_window").audio.Play();
				Color color = GameObject.Find("Score_window").guiTexture.color;
				color.a = 0f;
				GameObject.Find("Score_window").guiTexture.color = color;
				Color color5 = GameObject.Find("Next_Level").guiTexture.color;
				color5.a = 0f;
				GameObject.Find("Next_Level").guiTexture.color = color5;
				Color color6 = GameObject.Find("Upgrade_Level").guiTexture.color;
				color6.a = 0f;
				GameObject.Find("Upgrade_Level").guiTexture.color = color6;
				Color color7 = GameObject.Find("Repeat_Level").guiTexture.color;
				color7.a = 0f;
				GameObject.Find("Repeat_Level").guiTexture.color = color7;
				GameObject.Find("Score_window").guiTexture.enabled = true;
				GameObject.Find("Next_Level").guiTexture.enabled = true;
				GameObject.Find("Upgrade_Level").guiTexture.enabled = true;
				GameObject.Find("Repeat_Level").guiTexture.enabled = true;
				GameObject.Find("Row_Value_1").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).SoildersKilled.ToString();
				GameObject.Find("Row_Value_2").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).TanksKilled.ToString();
				GameObject.Find("Row_Value_3").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).AirplanesKilled.ToString();
				GameObject.Find("Row_Value_4").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).ShipsKilled.ToString();
				GameObject.Find("Row_Value_5").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).BoatsKilled.ToString();
				GameObject.Find("Row_Value_6").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars.ToString();
				WinSteps = 1;
				return;
			}
			if (WinSteps == 1)
			{
				// Alpha rises by 0.05 per frame until Score_window reaches 0.5, which takes about
				// ten frames. Only Score_window is tested, and the three buttons follow it in
				// step.
				if (!(GameObject.Find("Score_window").guiTexture.color.a >= 0.5f))
				{
					Color color8 = GameObject.Find("Score_window").guiTexture.color;
					color8.a += 0.05f;
					GameObject.Find("Score_window").guiTexture.color = color8;
					Color color9 = GameObject.Find("Next_Level").guiTexture.color;
					color9.a += 0.05f;
					GameObject.Find("Next_Level").guiTexture.color = color9;
					Color color10 = GameObject.Find("Upgrade_Level").guiTexture.color;
					color10.a += 0.05f;
					GameObject.Find("Upgrade_Level").guiTexture.color = color10;
					Color color11 = GameObject.Find("Repeat_Level").guiTexture.color;
					color11.a += 0.05f;
					GameObject.Find("Repeat_Level").guiTexture.color = color11;
					return;
				}
				// The first row appears half a second after the fade ends.
				TimeToStart = Time.time + 0.5f;
				WinSteps = 2;
				RowNum = 1;
				return;
			}
			else if (WinSteps == 2 && Time.time >= TimeToStart)
			{
				// Each pass shows the row's texture and value text and plays its sound; the rows
				// are found by the names "Row_" and "Row_Value_" plus RowNum.
				GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).guiTexture.enabled = true;
				GameObject.Find("Scores_Items").transform.Find("Row_Value_" + RowNum).guiText.enabled = true;
				GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).audio.Play();
				// After row 6 both flags are reset. Since Steps is 0 and StopGame is still true,
				// Update then does nothing more.
				if (RowNum >= 6)
				{
					WinSteps = 0;
					Win_Level = false;
					return;
				}
				RowNum++;
				TimeToStart = Time.time + 0.5f;
			}
		}
	}
}
