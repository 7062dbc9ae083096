/*
 * Runs level 10 as two frame-driven state machines in Update. Start sizes full-screen GUI
 * textures, applies the music setting, shows the new-enemy window, loads saved data and sets
 * GamePlay.StopGame, so no wave runs until that flag is cleared elsewhere. While play is running,
 * Steps alternates between configuring every spawner through Create and waiting for
 * CheckAllEnemiesDied plus a short delay, for seven waves. After the last wave it sets Win_Level,
 * updates the star totals and the unlocked level, and saves. WinSteps then fades in the score
 * window and reveals six result rows one at a time.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Level_10 : MonoBehaviour
{
	/// <summary>
	/// Set true only after the seventh wave and its delay; it diverts Update into the score-screen
	/// branch and is cleared again once the sixth row is shown.
	/// </summary>
	public bool Win_Level;

	/// <summary>
	/// Used only as the denominator of the PlayerRound label; the number of waves is fixed by the
	/// Steps branches, so changing this does not add or remove waves.
	/// </summary>
	private int AttacksCount = 7;
	/// <summary>
	/// Wave state: odd values 1 to 13 configure a wave once and move on, even values 2 to 14 wait
	/// for every tracked enemy to be gone, and 15 finishes the level.
	/// </summary>
	private int Steps;
	/// <summary>
	/// Score-screen state: 0 prepares the window, 1 fades it in, 2 reveals rows on a timer.
	/// </summary>
	private int WinSteps;
	/// <summary>
	/// Absolute Time.time deadline, shared by the between-wave delays and the row reveal timer; the
	/// two never overlap because the branches are exclusive.
	/// </summary>
	private float TimeToStart;
	private bool DontRepeat;
	/// <summary>
	/// Row index from 1 to 6, appended to the "Row_" and "Row_Value_" object names.
	/// </summary>
	private int RowNum;
	/// <summary>
	/// Set to 10 in Start; used as the index into PlayerScript.LevelStars, and LevelNumber + 1
	/// becomes the next unlocked level.
	/// </summary>
	private int LevelNumber;

	public virtual void Awake()
	{
	}

	/// <summary>
	/// Runs once before the first Update and leaves Steps at 0 with the game paused, so the wave
	/// machine waits until GamePlay.StopGame is cleared.
	/// </summary>
	public virtual void Start()
	{
		PlayerScript.AirAttackStart = false;
		GameObject.Find("Attack_Target").renderer.enabled = false;
		// Rect is a value type, so each inset is read into a local, changed and assigned back; a
		// change to the returned copy would never reach the texture.
		Rect pixelInset = GameObject.Find("ActiveProgress").guiTexture.pixelInset;
		pixelInset.height = 75;
		GameObject.Find("ActiveProgress").guiTexture.pixelInset = pixelInset;
		// Width and height are written in two separate read-modify-write passes, and the second
		// pass reads the inset after the first write, so both changes persist.
		Rect pixelInset2 = GameObject.Find("RPGScope").guiTexture.pixelInset;
		pixelInset2.width = Screen.width;
		GameObject.Find("RPGScope").guiTexture.pixelInset = pixelInset2;
		Rect pixelInset3 = GameObject.Find("RPGScope").guiTexture.pixelInset;
		pixelInset3.height = Screen.height;
		GameObject.Find("RPGScope").guiTexture.pixelInset = pixelInset3;
		Rect pixelInset4 = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		pixelInset4.width = Screen.width;
		GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = pixelInset4;
		Rect pixelInset5 = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		pixelInset5.height = Screen.height;
		GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = pixelInset5;
		Rect pixelInset6 = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		pixelInset6.width = Screen.width;
		GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = pixelInset6;
		Rect pixelInset7 = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		pixelInset7.height = Screen.height;
		GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = pixelInset7;
		Rect pixelInset8 = GameObject.Find("Score_window").guiTexture.pixelInset;
		pixelInset8.width = Screen.width;
		GameObject.Find("Score_window").guiTexture.pixelInset = pixelInset8;
		Rect pixelInset9 = GameObject.Find("Score_window").guiTexture.pixelInset;
		pixelInset9.height = Screen.height;
		GameObject.Find("Score_window").guiTexture.pixelInset = pixelInset9;
		Rect pixelInset10 = GameObject.Find("LastScreen").guiTexture.pixelInset;
		pixelInset10.width = Screen.width;
		GameObject.Find("LastScreen").guiTexture.pixelInset = pixelInset10;
		Rect pixelInset11 = GameObject.Find("LastScreen").guiTexture.pixelInset;
		pixelInset11.height = Screen.height;
		GameObject.Find("LastScreen").guiTexture.pixelInset = pixelInset11;
		// The toggle button's texture mirrors the setting: the MouseUp image with music playing
		// when StopMusic is false, and the MouseDown image with music stopped when it is true.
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
		// The label starts as "1/7". Later waves update only the leading number.
		GameObject.Find("PlayerRound").guiText.text = "1/" + AttacksCount;
		// Both state machines restart from zero, and the level number is published to the
		// GameManager's GamePlay component.
		Steps = 0;
		WinSteps = 0;
		LevelNumber = 10;
		((GamePlay)GameObject.Find("GameManager").GetComponent(typeof(GamePlay))).CurrentLevel = LevelNumber;
		// The system cursor is hidden and a MouseCursor GUI texture is drawn in its place.
		Screen.showCursor = false;
		Screen.lockCursor = false;
		GameObject.Find("MouseCursor").guiTexture.enabled = true;
		// The new-enemy window and its OK button are shown while StopGame holds the waves.
		GameObject.Find("NewEnemy_Window").guiTexture.enabled = true;
		GameObject.Find("Image_Window").guiTexture.enabled = true;
		GameObject.Find("OK_btn").guiTexture.enabled = true;
		GamePlay.StopGame = true;
		((Save_Load_Game)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).LoadData();
		GameObject.Find("PlayerHealth").guiText.text = PlayerScript.Life.ToString();
		GameObject.Find("PlayerArmor").guiText.text = PlayerScript.Armor.ToString();
	}

	/// <summary>
	/// Configures one CreateObjects spawner found by name and then arms it. CreatedNumber is reset
	/// to 0 so the completion test starts fresh for the wave, and StartCreating is set last, after
	/// every parameter. SoilderCount and SpawnNum are written only for "Car" and "Plane"; "Ship",
	/// an empty string or any other value leaves them as they were. For example,
	/// ("Create_Car_Soilders_1", 15, 25, 1, "Car", 3, 1) sets StartTime 15, TimeToCreate 25, Count
	/// 1, SoilderCount 3 and SpawnNum 1.
	/// </summary>
	public virtual void Create(string ObjectName, float StartTime, float CreatingTime, int Count, string CarryType, int CarryCount, int Spawn)
	{
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).StartTime = StartTime;
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).TimeToCreate = CreatingTime;
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).Count = Count;
		((CreateObjects)GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).CreatedNumber = 0;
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
	/// True only when each of the 17 named spawners has CreatedNumber &gt;= Count and the Enemys
	/// object has no children. Create_Aids_1 is not checked, so pickups never hold a wave open. A
	/// spawner not reconfigured in a wave keeps its earlier Count and CreatedNumber. Create_Stars_1
	/// is reconfigured only in waves 1, 3 and 6, and in those waves the check waits until its
	/// single object has been created. The &amp;&amp; chain stops at the first spawner that is
	/// still producing.
	/// </summary>
	public virtual bool CheckAllEnemiesDied()
	{
		return (((CreateObjects)GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects))).Count) && (((CreateObjects)GameObject.Find("Create_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Soilders_2").GetComponent(typeof(CreateObjects))).Count) && (((CreateObjects)GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects))).Count) && (((CreateObjects)GameObject.Find("Create_Car_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Car_Soilders_2").GetComponent(typeof(CreateObjects))).Count) && (((CreateObjects)GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects))).Count) && (((CreateObjects)GameObject.Find("Create_Helecopters_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopters_2").GetComponent(typeof(CreateObjects))).Count) && (((CreateObjects)GameObject.Find("Create_Helecopters_3").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopters_3").GetComponent(typeof(CreateObjects))).Count) && (((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_1").GetComponent(typeof(CreateObjects))).Count) && (((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Helecopter_Soilders_2").GetComponent(typeof(CreateObjects))).Count) && (((CreateObjects)GameObject.Find("Create_Tanks_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Tanks_1").GetComponent(typeof(CreateObjects))).Count) && (((CreateObjects)GameObject.Find("Create_Tanks_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Tanks_2").GetComponent(typeof(CreateObjects))).Count) && (((CreateObjects)GameObject.Find("Create_Tanks_3").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Tanks_3").GetComponent(typeof(CreateObjects))).Count) && (((CreateObjects)GameObject.Find("Create_Stars_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Stars_1").GetComponent(typeof(CreateObjects))).Count) && (((CreateObjects)GameObject.Find("Create_Ship_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Ship_1").GetComponent(typeof(CreateObjects))).Count) && (((CreateObjects)GameObject.Find("Create_Ship_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Ship_2").GetComponent(typeof(CreateObjects))).Count) && (((CreateObjects)GameObject.Find("Create_Ship_3").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Ship_3").GetComponent(typeof(CreateObjects))).Count) && (((CreateObjects)GameObject.Find("Create_Ship_4").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)GameObject.Find("Create_Ship_4").GetComponent(typeof(CreateObjects))).Count) && (GameObject.Find("Enemys").transform.childCount == 0);
	}

	/// <summary>
	/// Each frame runs either the wave machine or, once Win_Level is set, the score-screen machine;
	/// the score branch runs regardless of StopGame.
	/// </summary>
	public virtual void Update()
	{
		if (!GamePlay.StopGame && !Win_Level)
		{
			// Step 0 costs one frame before wave 1 is configured; both Start and the finishing
			// step leave Steps at 0.
			if (Steps == 0)
			{
				Steps = 1;
			}
			else if (Steps == 1)
			{
				// Wave 1. Random.Range with int arguments returns 10 to 39, excluding 40, and that
				// value becomes the star spawner's StartTime. Both foot-soldier spawners get Count
				// 3 with TimeToCreate 5.
				Create("Create_Stars_1", UnityEngine.Random.Range(10, 40), 0, 1, string.Empty, 0, 0);
				Create("Create_Soilders_1", 0, 5, 3, string.Empty, 0, 0);
				Create("Create_Soilders_2", 0, 5, 3, string.Empty, 0, 0);
				Create("Create_Car_Soilders_1", 15, 25, 1, "Car", 3, 1);
				Create("Create_Car_Soilders_2", 0, 25, 1, "Car", 3, 2);
				Create("Create_Helecopters_1", 5, 30, 1, string.Empty, 0, 0);
				Create("Create_Helecopters_2", 25, 30, 1, string.Empty, 0, 0);
				Create("Create_Helecopters_3", 15, 30, 1, string.Empty, 0, 0);
				Create("Create_Helecopter_Soilders_1", 10, 30, 1, "Plane", 3, 1);
				Create("Create_Helecopter_Soilders_2", 35, 40, 1, "Plane", 3, 2);
				Create("Create_Tanks_1", 20, 20, 1, string.Empty, 0, 0);
				Create("Create_Tanks_2", 30, 20, 1, string.Empty, 0, 0);
				Create("Create_Tanks_3", 35, 20, 1, string.Empty, 0, 0);
				Create("Create_Ship_1", 0, 20, 1, "Ship", 0, 0);
				Create("Create_Ship_2", 15, 25, 1, "Ship", 0, 0);
				Create("Create_Ship_3", 30, 20, 1, "Ship", 0, 0);
				Create("Create_Ship_4", 40, 20, 1, "Ship", 0, 0);
				// Advancing immediately ensures the Create calls run only once per wave, not every
				// frame.
				Steps = 2;
			}
			else if (Steps == 2)
			{
				// After the field is clear, the next wave is scheduled 3 seconds later; at
				// Time.time 120.0, TimeToStart becomes 123.0.
				if (CheckAllEnemiesDied())
				{
					Steps = 3;
					DontRepeat = false;
					TimeToStart = Time.time + 3f;
				}
			}
			else if (Steps == 3)
			{
				// Wave 2. The label becomes "2/7" and Steps advances before the spawners are
				// armed. An aid spawner with StartTime 15 is added, and the foot-soldier Count
				// rises to 5.
				if (Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "2/" + AttacksCount;
					Steps = 4;
					Create("Create_Aids_1", 15, 0, 1, string.Empty, 0, 0);
					Create("Create_Soilders_1", 0, 5, 5, string.Empty, 0, 0);
					Create("Create_Soilders_2", 0, 5, 5, string.Empty, 0, 0);
					Create("Create_Car_Soilders_1", 5, 25, 1, "Car", 3, 1);
					Create("Create_Car_Soilders_2", 15, 25, 1, "Car", 3, 2);
					Create("Create_Helecopters_1", 5, 30, 1, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 10, 30, 1, string.Empty, 0, 0);
					Create("Create_Helecopters_3", 15, 30, 1, string.Empty, 0, 0);
					Create("Create_Helecopter_Soilders_1", 10, 30, 1, "Plane", 3, 1);
					Create("Create_Helecopter_Soilders_2", 20, 40, 1, "Plane", 3, 2);
					Create("Create_Tanks_1", 0, 20, 1, string.Empty, 0, 0);
					Create("Create_Tanks_2", 10, 20, 1, string.Empty, 0, 0);
					Create("Create_Tanks_3", 20, 20, 1, string.Empty, 0, 0);
					Create("Create_Ship_1", 0, 20, 1, "Ship", 0, 0);
					Create("Create_Ship_2", 15, 25, 1, "Ship", 0, 0);
					Create("Create_Ship_3", 30, 20, 1, "Ship", 0, 0);
					Create("Create_Ship_4", 40, 20, 1, "Ship", 0, 0);
				}
			}
			else if (Steps == 4)
			{
				if (CheckAllEnemiesDied())
				{
					Steps = 5;
					DontRepeat = false;
					TimeToStart = Time.time + 3f;
				}
			}
			else if (Steps == 5)
			{
				// Wave 3 brings back the random-start star spawner and raises several vehicle
				// spawners to Count 2.
				if (Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "3/" + AttacksCount;
					Steps = 6;
					Create("Create_Stars_1", UnityEngine.Random.Range(10, 40), 0, 1, string.Empty, 0, 0);
					Create("Create_Soilders_1", 0, 4, 5, string.Empty, 0, 0);
					Create("Create_Soilders_2", 0, 4, 5, string.Empty, 0, 0);
					Create("Create_Car_Soilders_1", 5, 15, 2, "Car", 3, 1);
					Create("Create_Car_Soilders_2", 15, 15, 2, "Car", 3, 2);
					Create("Create_Helecopters_1", 5, 30, 2, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 10, 30, 2, string.Empty, 0, 0);
					Create("Create_Helecopters_3", 15, 30, 2, string.Empty, 0, 0);
					Create("Create_Helecopter_Soilders_1", 10, 30, 1, "Plane", 3, 1);
					Create("Create_Helecopter_Soilders_2", 10, 40, 2, "Plane", 3, 2);
					Create("Create_Tanks_1", 10, 30, 2, string.Empty, 0, 0);
					Create("Create_Tanks_2", 0, 25, 2, string.Empty, 0, 0);
					Create("Create_Tanks_3", 20, 25, 2, string.Empty, 0, 0);
					Create("Create_Ship_1", 40, 20, 1, "Ship", 0, 0);
					Create("Create_Ship_2", 30, 25, 2, "Ship", 0, 0);
					Create("Create_Ship_3", 15, 20, 1, "Ship", 0, 0);
					Create("Create_Ship_4", 0, 20, 1, "Ship", 0, 0);
				}
			}
			else if (Steps == 6)
			{
				if (CheckAllEnemiesDied())
				{
					Steps = 7;
					DontRepeat = false;
					// This gap is 2 seconds, while every other gap between waves is 3 seconds.
					TimeToStart = Time.time + 2f;
				}
			}
			else if (Steps == 7)
			{
				// Wave 4. The aid spawner gets a random StartTime from 10 to 39, and car and
				// helicopter spawners rise to Count 3.
				if (Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "4/" + AttacksCount;
					Steps = 8;
					Create("Create_Aids_1", UnityEngine.Random.Range(10, 40), 0, 1, string.Empty, 0, 0);
					Create("Create_Soilders_1", 0, 4, 5, string.Empty, 0, 0);
					Create("Create_Soilders_2", 0, 4, 5, string.Empty, 0, 0);
					Create("Create_Car_Soilders_1", 5, 15, 3, "Car", 3, 1);
					Create("Create_Car_Soilders_2", 15, 15, 3, "Car", 3, 2);
					Create("Create_Helecopters_1", 10, 30, 3, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 5, 30, 3, string.Empty, 0, 0);
					Create("Create_Helecopters_3", 0, 30, 3, string.Empty, 0, 0);
					Create("Create_Helecopter_Soilders_1", 10, 30, 2, "Plane", 3, 1);
					Create("Create_Helecopter_Soilders_2", 10, 30, 2, "Plane", 3, 2);
					Create("Create_Tanks_1", 0, 25, 2, string.Empty, 0, 0);
					Create("Create_Tanks_2", 15, 25, 2, string.Empty, 0, 0);
					Create("Create_Tanks_3", 10, 30, 2, string.Empty, 0, 0);
					Create("Create_Ship_1", 40, 30, 1, "Ship", 0, 0);
					Create("Create_Ship_2", 20, 20, 1, "Ship", 0, 0);
					Create("Create_Ship_3", 20, 20, 1, "Ship", 0, 0);
					Create("Create_Ship_4", 40, 30, 1, "Ship", 0, 0);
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
				// Wave 5 has no star or aid spawner, and both foot-soldier spawners reach Count 7.
				if (Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "5/" + AttacksCount;
					Steps = 10;
					Create("Create_Soilders_1", 0, 4, 7, string.Empty, 0, 0);
					Create("Create_Soilders_2", 0, 4, 7, string.Empty, 0, 0);
					Create("Create_Car_Soilders_1", 5, 15, 3, "Car", 3, 1);
					Create("Create_Car_Soilders_2", 15, 15, 3, "Car", 3, 2);
					Create("Create_Helecopters_1", 10, 30, 3, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 5, 30, 4, string.Empty, 0, 0);
					Create("Create_Helecopters_3", 0, 30, 4, string.Empty, 0, 0);
					Create("Create_Helecopter_Soilders_1", 10, 40, 3, "Plane", 3, 1);
					Create("Create_Helecopter_Soilders_2", 10, 40, 3, "Plane", 3, 2);
					Create("Create_Tanks_1", 5, 25, 3, string.Empty, 0, 0);
					Create("Create_Tanks_2", 20, 25, 3, string.Empty, 0, 0);
					Create("Create_Tanks_3", 10, 30, 3, string.Empty, 0, 0);
					Create("Create_Ship_1", 40, 30, 2, "Ship", 0, 0);
					Create("Create_Ship_2", 20, 20, 1, "Ship", 0, 0);
					Create("Create_Ship_3", 20, 40, 2, "Ship", 0, 0);
					Create("Create_Ship_4", 40, 30, 1, "Ship", 0, 0);
				}
			}
			else if (Steps == 10)
			{
				if (CheckAllEnemiesDied())
				{
					Steps = 11;
					DontRepeat = false;
					TimeToStart = Time.time + 3f;
				}
			}
			else if (Steps == 11)
			{
				// Wave 6 arms a star spawner and an aid spawner with Count 2, whose StartTime (10
				// to 39) and TimeToCreate (5 to 34) are each drawn at random.
				if (Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "6/" + AttacksCount;
					Steps = 12;
					Create("Create_Stars_1", UnityEngine.Random.Range(10, 40), 0, 1, string.Empty, 0, 0);
					Create("Create_Aids_1", UnityEngine.Random.Range(10, 40), UnityEngine.Random.Range(5, 35), 2, string.Empty, 0, 0);
					Create("Create_Soilders_1", 0, 4, 5, string.Empty, 0, 0);
					Create("Create_Soilders_2", 0, 4, 5, string.Empty, 0, 0);
					Create("Create_Car_Soilders_1", 5, 15, 4, "Car", 3, 1);
					Create("Create_Car_Soilders_2", 15, 15, 4, "Car", 3, 2);
					Create("Create_Helecopters_1", 10, 30, 4, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 15, 25, 4, string.Empty, 0, 0);
					Create("Create_Helecopters_3", 0, 30, 4, string.Empty, 0, 0);
					Create("Create_Helecopter_Soilders_1", 10, 40, 3, "Plane", 3, 1);
					Create("Create_Helecopter_Soilders_2", 0, 35, 3, "Plane", 3, 2);
					Create("Create_Tanks_1", 0, 30, 3, string.Empty, 0, 0);
					Create("Create_Tanks_2", 10, 35, 3, string.Empty, 0, 0);
					Create("Create_Tanks_3", 20, 25, 4, string.Empty, 0, 0);
					Create("Create_Ship_1", 40, 30, 1, "Ship", 0, 0);
					Create("Create_Ship_2", 15, 20, 2, "Ship", 0, 0);
					Create("Create_Ship_3", 20, 40, 1, "Ship", 0, 0);
					Create("Create_Ship_4", 40, 30, 1, "Ship", 0, 0);
				}
			}
			else if (Steps == 12)
			{
				if (CheckAllEnemiesDied())
				{
					Steps = 13;
					DontRepeat = false;
					TimeToStart = Time.time + 3f;
				}
			}
			else if (Steps == 13)
			{
				// Wave 7 is the last, signalled by the "7/7" label; clearing it leads to step 15.
				if (Time.time >= TimeToStart)
				{
					GameObject.Find("PlayerRound").guiText.text = "7/" + AttacksCount;
					Steps = 14;
					Create("Create_Soilders_1", 0, 4, 7, string.Empty, 0, 0);
					Create("Create_Soilders_2", 0, 4, 7, string.Empty, 0, 0);
					Create("Create_Car_Soilders_1", 5, 15, 5, "Car", 3, 1);
					Create("Create_Car_Soilders_2", 15, 15, 5, "Car", 3, 2);
					Create("Create_Helecopters_1", 10, 25, 4, string.Empty, 0, 0);
					Create("Create_Helecopters_2", 15, 25, 4, string.Empty, 0, 0);
					Create("Create_Helecopters_3", 0, 25, 4, string.Empty, 0, 0);
					Create("Create_Helecopter_Soilders_1", 10, 40, 3, "Plane", 3, 1);
					Create("Create_Helecopter_Soilders_2", 0, 30, 4, "Plane", 3, 2);
					Create("Create_Tanks_1", 5, 40, 3, string.Empty, 0, 0);
					Create("Create_Tanks_2", 5, 35, 3, string.Empty, 0, 0);
					Create("Create_Tanks_3", 15, 20, 3, string.Empty, 0, 0);
					Create("Create_Ship_1", 40, 30, 1, "Ship", 0, 0);
					Create("Create_Ship_2", 15, 20, 2, "Ship", 0, 0);
					Create("Create_Ship_3", 5, 40, 2, "Ship", 0, 0);
					Create("Create_Ship_4", 40, 30, 1, "Ship", 0, 0);
				}
			}
			else if (Steps == 14)
			{
				if (CheckAllEnemiesDied())
				{
					Steps = 15;
					DontRepeat = false;
					TimeToStart = Time.time + 3f;
				}
			}
			else if (Steps == 15 && Time.time >= TimeToStart)
			{
				Steps = 0;
				DontRepeat = false;
				Win_Level = true;
				GameObject.Find("PlayerCamera").camera.enabled = true;
				GameObject.Find("Camera_Plane").camera.enabled = false;
				GamePlay.StopGame = true;
				((Save_Load_Game)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).LoadData();
				// Only improvement over the stored best counts. If the stored best for level 10 is
				// 2 and this run has 5 stars, AllStars gains 3 and LevelStars[10] becomes 5. If
				// this run has 1 star, AllStars gains 0 and the best is kept.
				int num = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars;
				int num2 = (int)PlayerScript.LevelStars[LevelNumber];
				if (num > num2)
				{
					num -= num2;
					PlayerScript.LevelStars[LevelNumber] = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars;
				}
				else
				{
					num = 0;
				}
				PlayerScript.AllStars += num;
				// Level 11 is unlocked only if the opened level is lower, so replaying an earlier
				// level never reduces progress.
				if (PlayerScript.OpendLevel_Number < LevelNumber + 1)
				{
					PlayerScript.OpendLevel_Number = LevelNumber + 1;
				}
				((Save_Load_Game)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).SaveData();
			}
		}
		else if (Win_Level)
		{
			// The three textures get alpha 0 before being enabled so they start invisible and can
			// fade in. Rows 1 to 6 are filled with the soldier, car, airplane, tank and ship kill
			// counts and the star count.
			if (WinSteps == 0)
			{
				Screen.lockCursor = false;
				GameObject.Find("MouseCursor").guiTexture.enabled = true;
				GameObject.Find("Score_window").audio.Play();
				Color color = GameObject.Find("Score_window").guiTexture.color;
				color.a = 0;
				GameObject.Find("Score_window").guiTexture.color = color;
				Color color3 = GameObject.Find("Finished_Game").guiTexture.color;
				color3.a = 0;
				GameObject.Find("Finished_Game").guiTexture.color = color3;
				Color color5 = GameObject.Find("Repeat_Level").guiTexture.color;
				color5.a = 0;
				GameObject.Find("Repeat_Level").guiTexture.color = color5;
				GameObject.Find("Score_window").guiTexture.enabled = true;
				GameObject.Find("Finished_Game").guiTexture.enabled = true;
				GameObject.Find("Repeat_Level").guiTexture.enabled = true;
				GameObject.Find("Row_Value_1").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).SoildersKilled.ToString();
				GameObject.Find("Row_Value_2").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).CarsKilled.ToString();
				GameObject.Find("Row_Value_3").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).AirplanesKilled.ToString();
				GameObject.Find("Row_Value_4").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).TanksKilled.ToString();
				GameObject.Find("Row_Value_5").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).ShipsKilled.ToString();
				GameObject.Find("Row_Value_6").guiText.text = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars.ToString();
				WinSteps = 1;
			}
			else if (WinSteps == 1)
			{
				// Only the score window's alpha is tested; the other two textures also started at
				// 0 and step in lockstep. At 0.05 per frame, reaching 0.5 takes about ten frames,
				// so the fade speed depends on frame rate.
				if (GameObject.Find("Score_window").guiTexture.color.a < 0.5f)
				{
					Color color7 = GameObject.Find("Score_window").guiTexture.color;
					color7.a += 0.05f;
					GameObject.Find("Score_window").guiTexture.color = color7;
					Color color9 = GameObject.Find("Finished_Game").guiTexture.color;
					color9.a += 0.05f;
					GameObject.Find("Finished_Game").guiTexture.color = color9;
					Color color11 = GameObject.Find("Repeat_Level").guiTexture.color;
					color11.a += 0.05f;
					GameObject.Find("Repeat_Level").guiTexture.color = color11;
				}
				else
				{
					// A half-second pause comes before the first row appears.
					TimeToStart = Time.time + 0.5f;
					WinSteps = 2;
					RowNum = 1;
				}
			}
			else if (WinSteps == 2)
			{
				// Each tick enables row RowNum's texture and value text, found as children of
				// Scores_Items, and plays that row's sound. Rows appear 0.5 seconds apart, so row
				// 6 shows about 3 seconds after the fade.
				if (Time.time >= TimeToStart)
				{
					GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).guiTexture.enabled = true;
					GameObject.Find("Scores_Items").transform.Find("Row_Value_" + RowNum).guiText.enabled = true;
					GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).audio.Play();
					// After row 6, both flags reset; with Steps at 0, the wave machine stays idle
					// while StopGame is true and restarts from wave 1 if it is cleared.
					if (RowNum >= 6)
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
