/*
 * Runs level one as a frame-driven state machine. Start sizes the overlay textures to the screen,
 * matches the music to the stored toggle, records level 1 as current, pauses play and calls
 * LoadData. While GamePlay.StopGame is false, Update advances Steps through three attack waves.
 * Each wave arms named CreateObjects spawners through Create, then waits until those spawners
 * reach their Count and the Enemys object has no children. After the third wave it sets Win_Level
 * and saves star and unlock progress. A second sequence, driven by WinSteps, then fades in the
 * score window and reveals its three rows; it runs whenever Win_Level is true, whatever StopGame
 * holds.
 */
using System;

[Serializable]
public class Level_1 : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Set true after the final wave, which switches Update from the wave states to the
	/// score-screen states; cleared again once the third score row has been revealed.
	/// </summary>
	public bool Win_Level;

	/// <summary>
	/// Only the denominator of the PlayerRound label, for example "2/3"; the number of waves played
	/// is fixed by the Steps states.
	/// </summary>
	private int AttacksCount = 3;

	/// <summary>
	/// Wave state. 0 writes the round label, 1 starts wave one, 2 waits for it, 3 delays then
	/// starts wave two, 4 waits, 5 delays then starts wave three, 6 waits, 7 finishes the level; it
	/// returns to 0 on the win.
	/// </summary>
	private int Steps = 0;

	/// <summary>
	/// Score-screen state: 0 prepares the window, 1 fades it in, 2 reveals the rows one at a time.
	/// </summary>
	private int WinSteps;

	/// <summary>
	/// Time.time deadline shared by the wave delays and the score-row delays; it is compared with
	/// &gt;= so the wait lasts at least the set amount.
	/// </summary>
	private float TimeToStart;

	/// <summary>
	/// Makes each mid-wave extra car spawn fire once, because the soldier spawner's CreatedNumber
	/// stays at 3 for many frames; it is cleared whenever Steps changes.
	/// </summary>
	private bool DontRepeat;

	private int ChangeSpeed;

	/// <summary>
	/// Set to 1 in Start; it indexes PlayerScript.LevelStars and decides which level gets unlocked.
	/// </summary>
	private int LevelNumber;

	/// <summary>
	/// Next score row to reveal, from 1 to 3.
	/// </summary>
	private int RowNum;

	public virtual void Start()
	{
		PlayerScript.AirAttackStart = false;
		UnityEngine.GameObject.Find("Attack_Target").renderer.enabled = false;
		// pixelInset is a Rect struct, so each edit copies it, changes one field and assigns it
		// back; without the assignment the change would be lost.
		UnityEngine.Rect pixelInset = UnityEngine.GameObject.Find("ActiveProgress").guiTexture.pixelInset;
		pixelInset.height = 75;
		UnityEngine.GameObject.Find("ActiveProgress").guiTexture.pixelInset = pixelInset;
		UnityEngine.Rect pixelInset2 = UnityEngine.GameObject.Find("RPGScope").guiTexture.pixelInset;
		pixelInset2.width = UnityEngine.Screen.width;
		UnityEngine.GameObject.Find("RPGScope").guiTexture.pixelInset = pixelInset2;
		UnityEngine.Rect pixelInset3 = UnityEngine.GameObject.Find("RPGScope").guiTexture.pixelInset;
		pixelInset3.height = UnityEngine.Screen.height;
		UnityEngine.GameObject.Find("RPGScope").guiTexture.pixelInset = pixelInset3;
		UnityEngine.Rect pixelInset4 = UnityEngine.GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		pixelInset4.width = UnityEngine.Screen.width;
		UnityEngine.GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = pixelInset4;
		UnityEngine.Rect pixelInset5 = UnityEngine.GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		pixelInset5.height = UnityEngine.Screen.height;
		UnityEngine.GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = pixelInset5;
		UnityEngine.Rect pixelInset6 = UnityEngine.GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		pixelInset6.width = UnityEngine.Screen.width;
		UnityEngine.GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = pixelInset6;
		UnityEngine.Rect pixelInset7 = UnityEngine.GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		pixelInset7.height = UnityEngine.Screen.height;
		UnityEngine.GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = pixelInset7;
		UnityEngine.Rect pixelInset8 = UnityEngine.GameObject.Find("Score_window").guiTexture.pixelInset;
		pixelInset8.width = UnityEngine.Screen.width;
		UnityEngine.GameObject.Find("Score_window").guiTexture.pixelInset = pixelInset8;
		UnityEngine.Rect pixelInset9 = UnityEngine.GameObject.Find("Score_window").guiTexture.pixelInset;
		pixelInset9.height = UnityEngine.Screen.height;
		UnityEngine.GameObject.Find("Score_window").guiTexture.pixelInset = pixelInset9;
		// The music button shows its MouseUp texture and the level music plays when music is on,
		// and the MouseDown texture with the music stopped when it is off.
		if (!GamePlay.StopMusic)
		{
			UnityEngine.GameObject.Find("MusicOn_Off").guiTexture.texture = ((MenuItemNew)UnityEngine.GameObject.Find("MusicOn_Off").GetComponent(typeof(MenuItemNew))).ButtonTexture.MouseUp;
			UnityEngine.GameObject.Find("Music_Level").audio.Play();
		}
		else
		{
			UnityEngine.GameObject.Find("MusicOn_Off").guiTexture.texture = ((MenuItemNew)UnityEngine.GameObject.Find("MusicOn_Off").GetComponent(typeof(MenuItemNew))).ButtonTexture.MouseDown;
			UnityEngine.GameObject.Find("Music_Level").audio.Stop();
		}
		Steps = 0;
		WinSteps = 0;
		LevelNumber = 1;
		((GamePlay)UnityEngine.GameObject.Find("GameManager").GetComponent(typeof(GamePlay))).CurrentLevel = LevelNumber;
		// The system cursor is hidden and the MouseCursor GUI texture is shown in its place.
		UnityEngine.Screen.showCursor = false;
		UnityEngine.Screen.lockCursor = false;
		UnityEngine.GameObject.Find("MouseCursor").guiTexture.enabled = true;
		// With the new-enemy window shown and StopGame set, Update runs no wave step until
		// GamePlay.StopGame becomes false.
		UnityEngine.GameObject.Find("NewEnemy_Window").guiTexture.enabled = true;
		UnityEngine.GameObject.Find("OK_btn").guiTexture.enabled = true;
		GamePlay.StopGame = true;
		((Save_Load_Game)UnityEngine.GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).LoadData();
		UnityEngine.GameObject.Find("PlayerHealth").guiText.text = PlayerScript.Life.ToString();
		UnityEngine.GameObject.Find("PlayerArmor").guiText.text = PlayerScript.Armor.ToString();
	}

	/// <summary>
	/// Configures and arms the CreateObjects spawner on the named object. Resetting CreatedNumber
	/// to 0 lets a spawner that is reused across waves count again from zero, and StartCreating is
	/// set last. Each assignment looks the object up again by name, so a missing object throws at
	/// its first lookup.
	/// </summary>
	public virtual void Create(string ObjectName, float StartTime, float CreatingTime, int Count, string CarryType, int CarryCount, int Spawn)
	{
		((CreateObjects)UnityEngine.GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).StartTime = StartTime;
		((CreateObjects)UnityEngine.GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).TimeToCreate = CreatingTime;
		((CreateObjects)UnityEngine.GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).Count = Count;
		((CreateObjects)UnityEngine.GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).CreatedNumber = 0;
		// SoilderCount and SpawnNum are written only for "Car" or "Plane". Any other CarryType,
		// including the empty string used for plain spawners, leaves their earlier values in
		// place.
		if (CarryType == "Car")
		{
			((CreateObjects)UnityEngine.GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).SoilderCount = CarryCount;
			((CreateObjects)UnityEngine.GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).SpawnNum = Spawn;
		}
		else if (CarryType == "Plane")
		{
			((CreateObjects)UnityEngine.GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).SoilderCount = CarryCount;
			((CreateObjects)UnityEngine.GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).SpawnNum = Spawn;
		}
		((CreateObjects)UnityEngine.GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects))).StartCreating = true;
	}

	public virtual void Update()
	{
		// The wave machine runs only while the game is unpaused and the level is not won. The win
		// sequence needs only Win_Level.
		if (!GamePlay.StopGame && !Win_Level)
		{
			// Step 0 only writes "1/3" and moves on, so wave one is armed on the next frame.
			if (Steps == 0)
			{
				UnityEngine.GameObject.Find("PlayerRound").guiText.text = "1/" + this.AttacksCount;
				Steps = 1;
			}
			else if (Steps == 1)
			{
				this.Create("Create_Stars_1", 8f, 0f, 0, string.Empty, 0, 0);
				this.Create("Create_Soilders_1", 0.1f, 4f, 5, string.Empty, 0, 0);
				Steps = 2;
			}
			else if (Steps == 2)
			{
				// When the soldier spawner has made its third unit, the car spawner is armed with
				// 2 cars carrying 4 each. Without DontRepeat, re-arming on every frame would keep
				// resetting its CreatedNumber to 0.
				if (!DontRepeat && ((CreateObjects)UnityEngine.GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber == 3)
				{
					this.Create("Create_Car_Soilders_1", 0.1f, 10f, 2, "Car", 4, 1);
					DontRepeat = true;
				}
				// The wave ends only when both spawners have reached their Count and no enemy
				// remains under Enemys, all in the same frame.
				if (((CreateObjects)UnityEngine.GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)UnityEngine.GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)UnityEngine.GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)UnityEngine.GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects))).Count && UnityEngine.GameObject.Find("Enemys").transform.childCount == 0)
				{
					Steps = 3;
					DontRepeat = false;
					// Waits one second before wave two starts.
					TimeToStart = UnityEngine.Time.time + 1f;
				}
			}
			else if (Steps == 3)
			{
				if (UnityEngine.Time.time >= TimeToStart)
				{
					UnityEngine.GameObject.Find("PlayerRound").guiText.text = "2/" + this.AttacksCount;
					Steps = 4;
					// Wave two arms aid, star, two soldier and one car spawner in a single frame.
					this.Create("Create_Aids_1", 8f, 0f, 1, string.Empty, 0, 0);
					this.Create("Create_Stars_1", 3f, 0f, 1, string.Empty, 0, 0);
					this.Create("Create_Soilders_1", 0.1f, 5f, 5, string.Empty, 0, 0);
					this.Create("Create_Soilders_2", 0.2f, 3.5f, 4, string.Empty, 0, 0);
					this.Create("Create_Car_Soilders_1", 3f, 3.5f, 1, "Car", 4, 2);
				}
			}
			else if (Steps == 4)
			{
				// After Create_Soilders_2 has made three units, Create_Car_Soilders_1 is re-armed
				// with Count 1 and carry 3. This replaces the settings from the previous step and
				// resets its CreatedNumber to 0.
				if (!DontRepeat && ((CreateObjects)UnityEngine.GameObject.Find("Create_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber == 3)
				{
					this.Create("Create_Car_Soilders_1", 0.1f, 0f, 1, "Car", 3, 3);
					DontRepeat = true;
				}
				// Wave two also waits for Create_Soilders_2, and for the re-armed car spawner to
				// reach its new Count.
				if (((CreateObjects)UnityEngine.GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)UnityEngine.GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)UnityEngine.GameObject.Find("Create_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)UnityEngine.GameObject.Find("Create_Soilders_2").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)UnityEngine.GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)UnityEngine.GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects))).Count && UnityEngine.GameObject.Find("Enemys").transform.childCount == 0)
				{
					Steps = 5;
					DontRepeat = false;
					TimeToStart = UnityEngine.Time.time + 1f;
				}
			}
			else if (Steps == 5)
			{
				if (UnityEngine.Time.time >= TimeToStart)
				{
					// Wave three staggers its starts: the second car spawner begins only after 25
					// seconds.
					UnityEngine.GameObject.Find("PlayerRound").guiText.text = "3/" + this.AttacksCount;
					Steps = 6;
					this.Create("Create_Stars_1", 4f, 0f, 1, string.Empty, 0, 0);
					this.Create("Create_Soilders_1", 0.1f, 2f, 5, string.Empty, 0, 0);
					this.Create("Create_Soilders_2", 2f, 5f, 5, string.Empty, 0, 0);
					this.Create("Create_Car_Soilders_1", 10f, 20f, 2, "Car", 4, 2);
					this.Create("Create_Car_Soilders_2", 25f, 0f, 1, "Car", 5, 3);
				}
			}
			else if (Steps == 6)
			{
				// The last check also requires Create_Stars_1 and Create_Car_Soilders_2 to finish,
				// so the level cannot end while a star is still due.
				if (((CreateObjects)UnityEngine.GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)UnityEngine.GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)UnityEngine.GameObject.Find("Create_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)UnityEngine.GameObject.Find("Create_Soilders_2").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)UnityEngine.GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)UnityEngine.GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)UnityEngine.GameObject.Find("Create_Car_Soilders_2").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)UnityEngine.GameObject.Find("Create_Car_Soilders_2").GetComponent(typeof(CreateObjects))).Count && ((CreateObjects)UnityEngine.GameObject.Find("Create_Stars_1").GetComponent(typeof(CreateObjects))).CreatedNumber >= ((CreateObjects)UnityEngine.GameObject.Find("Create_Stars_1").GetComponent(typeof(CreateObjects))).Count && UnityEngine.GameObject.Find("Enemys").transform.childCount == 0)
				{
					Steps = 7;
					DontRepeat = false;
					// A three-second pause comes before the level is marked won.
					TimeToStart = UnityEngine.Time.time + 3f;
				}
			}
			else if (Steps == 7 && UnityEngine.Time.time >= TimeToStart)
			{
				Steps = 0;
				DontRepeat = false;
				Win_Level = true;
				// Control returns from Camera_Plane to PlayerCamera before the score screen
				// appears.
				UnityEngine.GameObject.Find("PlayerCamera").camera.enabled = true;
				UnityEngine.GameObject.Find("Camera_Plane").camera.enabled = false;
				GamePlay.StopGame = true;
				((Save_Load_Game)UnityEngine.GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).LoadData();
				// Stars are read after LoadData runs.
				int stars = ((PlayerScript)UnityEngine.GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars;
				int best = (int)PlayerScript.LevelStars[LevelNumber];
				// AllStars grows only by the gain over the level's best. With 5 stars and a best
				// of 3 it adds 2 and the best becomes 5; with 2 stars and a best of 3 it adds 0
				// and the best stays 3.
				if (stars > best)
				{
					stars -= best;
					PlayerScript.LevelStars[LevelNumber] = ((PlayerScript)UnityEngine.GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars;
				}
				else
				{
					stars = 0;
				}
				PlayerScript.AllStars = PlayerScript.AllStars + stars;
				// Unlocks level 2 unless a higher level is already open.
				if (PlayerScript.OpendLevel_Number < LevelNumber + 1)
				{
					PlayerScript.OpendLevel_Number = LevelNumber + 1;
				}
				((Save_Load_Game)UnityEngine.GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game))).SaveData();
			}
		}
		else if (Win_Level)
		{
			if (WinSteps == 0)
			{
				UnityEngine.Screen.lockCursor = false;
				UnityEngine.GameObject.Find("MouseCursor").guiTexture.enabled = true;
				UnityEngine.GameObject.Find("Score_window").audio.Play();
				// Each element's alpha starts at 0 before it is enabled, so the window does not
				// flash at full opacity before the fade.
				UnityEngine.Color color = UnityEngine.GameObject.Find("Score_window").guiTexture.color;
				color.a = 0;
				UnityEngine.GameObject.Find("Score_window").guiTexture.color = color;
				UnityEngine.Color color2 = UnityEngine.GameObject.Find("Next_Level").guiTexture.color;
				color2.a = 0;
				UnityEngine.GameObject.Find("Next_Level").guiTexture.color = color2;
				UnityEngine.Color color3 = UnityEngine.GameObject.Find("Upgrade_Level").guiTexture.color;
				color3.a = 0;
				UnityEngine.GameObject.Find("Upgrade_Level").guiTexture.color = color3;
				UnityEngine.Color color4 = UnityEngine.GameObject.Find("Repeat_Level").guiTexture.color;
				color4.a = 0;
				UnityEngine.GameObject.Find("Repeat_Level").guiTexture.color = color4;
				UnityEngine.GameObject.Find("Score_window").guiTexture.enabled = true;
				UnityEngine.GameObject.Find("Next_Level").guiTexture.enabled = true;
				UnityEngine.GameObject.Find("Upgrade_Level").guiTexture.enabled = true;
				UnityEngine.GameObject.Find("Repeat_Level").guiTexture.enabled = true;
				// The three score rows take their values from the PlayerScript on the Weapons
				// object.
				UnityEngine.GameObject.Find("Row_Value_1").guiText.text = ((PlayerScript)UnityEngine.GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).SoildersKilled.ToString();
				UnityEngine.GameObject.Find("Row_Value_2").guiText.text = ((PlayerScript)UnityEngine.GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).CarsKilled.ToString();
				UnityEngine.GameObject.Find("Row_Value_3").guiText.text = ((PlayerScript)UnityEngine.GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars.ToString();
				WinSteps = 1;
			}
			else if (WinSteps == 1)
			{
				// Alpha rises by 0.05 per frame until Score_window reaches 0.5, which takes about
				// ten frames from 0, so the fade speed depends on frame rate. Only Score_window is
				// checked; the buttons stay in step because they all start at 0.
				if (UnityEngine.GameObject.Find("Score_window").guiTexture.color.a < 0.5f)
				{
					UnityEngine.Color color5 = UnityEngine.GameObject.Find("Score_window").guiTexture.color;
					color5.a += 0.05f;
					UnityEngine.GameObject.Find("Score_window").guiTexture.color = color5;
					UnityEngine.Color color6 = UnityEngine.GameObject.Find("Next_Level").guiTexture.color;
					color6.a += 0.05f;
					UnityEngine.GameObject.Find("Next_Level").guiTexture.color = color6;
					UnityEngine.Color color7 = UnityEngine.GameObject.Find("Upgrade_Level").guiTexture.color;
					color7.a += 0.05f;
					UnityEngine.GameObject.Find("Upgrade_Level").guiTexture.color = color7;
					UnityEngine.Color color8 = UnityEngine.GameObject.Find("Repeat_Level").guiTexture.color;
					color8.a += 0.05f;
					UnityEngine.GameObject.Find("Repeat_Level").guiTexture.color = color8;
				}
				else
				{
					// Half a second passes before the first row appears.
					TimeToStart = UnityEngine.Time.time + 0.5f;
					WinSteps = 2;
					RowNum = 1;
				}
			}
			else if (WinSteps == 2 && UnityEngine.Time.time >= TimeToStart)
			{
				// Reveals Row_N and Row_Value_N under Scores_Items and plays that row's sound,
				// with rows 1 to 3 half a second apart.
				UnityEngine.GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).guiTexture.enabled = true;
				UnityEngine.GameObject.Find("Scores_Items").transform.Find("Row_Value_" + RowNum).guiText.enabled = true;
				UnityEngine.GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).audio.Play();
				if (RowNum >= 3)
				{
					// After row 3, both flags reset. StopGame is still true and Steps is 0, so
					// Update then does nothing, and if StopGame is later cleared the waves restart
					// from round 1.
					WinSteps = 0;
					Win_Level = false;
				}
				else
				{
					RowNum++;
					TimeToStart = UnityEngine.Time.time + 0.5f;
				}
			}
		}
	}
}
