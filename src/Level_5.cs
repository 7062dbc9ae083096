/*
 * Runs level 5 as a chain of six enemy waves, then shows an animated score screen. Start sizes the
 * HUD overlays, sets music, loads saved data and pauses the game with GamePlay.StopGame while the
 * new-enemy window is shown. Update advances the Steps counter: each odd step waits out a short
 * delay and then sets up the wave's spawners through Create. Each even step polls
 * CheckAllEnemiesDied before moving on. After the last wave it saves stars and unlock progress and
 * sets Win_Level, which switches Update to the WinSteps branch that fades in the score panel and
 * reveals its rows.
 */
using UnityEngine;

[System.Serializable]
public class Level_5 : MonoBehaviour {
	/// <summary>
	/// Set true once the last wave is cleared. While true, Update skips the wave chain and runs the
	/// score-screen animation instead, which clears it again after the fifth row.
	/// </summary>
	public bool Win_Level;
	/// <summary>
	/// Only used for the "n/6" round labels. The real number of waves is fixed by the Steps chain
	/// in Update, not by this value.
	/// </summary>
	private int AttacksCount;
	/// <summary>
	/// Wave state machine: 0 is a one-frame warm-up, odd values wait on TimeToStart and then launch
	/// a wave, and even values wait for the wave to be cleared. 13 is the final delay before the
	/// win.
	/// </summary>
	private int Steps;
	/// <summary>
	/// Score-screen phase: 0 sets up, 1 fades in, 2 reveals rows one by one.
	/// </summary>
	private int WinSteps;
	/// <summary>
	/// Shared deadline in Time.time seconds, used both for the pauses between waves and for the
	/// half-second gaps between score rows.
	/// </summary>
	private float TimeToStart;
	/// <summary>
	/// Only consulted in step 12, where it makes each of the two mid-wave reinforcement bursts fire
	/// once. Every other step just resets it.
	/// </summary>
	private bool DontRepeat;
	/// <summary>
	/// Index of the next score row to reveal, 1 to 5.
	/// </summary>
	private int RowNum;
	/// <summary>
	/// Set to 5 in Start. It indexes PlayerScript.LevelStars and decides which level gets unlocked
	/// on a win.
	/// </summary>
	private int LevelNumber;

	public Level_5() {
		// Set here rather than in Start, so the round labels already have the value when Start
		// writes "1/6".
		AttacksCount = 6;
	}

	public virtual void Awake() {
	}

	public virtual void Start() {
		// Clears the static flag so no air attack carries over into this level.
		PlayerScript.AirAttackStart = false;
		GameObject.Find("Attack_Target").renderer.enabled = false;
		// pixelInset is a Rect value, so each change is made on a copy that is then assigned back.
		// Changing the copy alone would not affect the texture.
		var localRect = GameObject.Find("ActiveProgress").guiTexture.pixelInset;
		localRect.height = 75;
		GameObject.Find("ActiveProgress").guiTexture.pixelInset = localRect;
		// The next four pairs stretch the scope, both pause overlays and the score window to the
		// current screen size, one dimension at a time.
		var rect2 = GameObject.Find("RPGScope").guiTexture.pixelInset;
		rect2.width = Screen.width;
		GameObject.Find("RPGScope").guiTexture.pixelInset = rect2;
		var rect3 = GameObject.Find("RPGScope").guiTexture.pixelInset;
		rect3.height = Screen.height;
		GameObject.Find("RPGScope").guiTexture.pixelInset = rect3;
		var rect4 = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		rect4.width = Screen.width;
		GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = rect4;
		var rect5 = GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset;
		rect5.height = Screen.height;
		GameObject.Find("PauseBlackScreen_Died").guiTexture.pixelInset = rect5;
		var rect6 = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		rect6.width = Screen.width;
		GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = rect6;
		var rect7 = GameObject.Find("PauseBlackScreen").guiTexture.pixelInset;
		rect7.height = Screen.height;
		GameObject.Find("PauseBlackScreen").guiTexture.pixelInset = rect7;
		var rect8 = GameObject.Find("Score_window").guiTexture.pixelInset;
		rect8.width = Screen.width;
		GameObject.Find("Score_window").guiTexture.pixelInset = rect8;
		var rect9 = GameObject.Find("Score_window").guiTexture.pixelInset;
		rect9.height = Screen.height;
		GameObject.Find("Score_window").guiTexture.pixelInset = rect9;
		// The static StopMusic choice picks the button face: MouseUp while music plays, MouseDown
		// while it is stopped. The level track is then started or stopped to match.
		if (!GamePlay.StopMusic) {
			GameObject.Find("MusicOn_Off").guiTexture.texture = (GameObject.Find("MusicOn_Off").GetComponent(typeof(MenuItemNew)) as MenuItemNew).ButtonTexture.MouseUp;
			GameObject.Find("Music_Level").audio.Play();
		}
		else {
			GameObject.Find("MusicOn_Off").guiTexture.texture = (GameObject.Find("MusicOn_Off").GetComponent(typeof(MenuItemNew)) as MenuItemNew).ButtonTexture.MouseDown;
			GameObject.Find("Music_Level").audio.Stop();
		}
		// Round label starts at "1/6".
		GameObject.Find("PlayerRound").guiText.text = "1/" + AttacksCount;
		Steps = 0;
		WinSteps = 0;
		// Published to GamePlay.CurrentLevel so the shared manager knows which level is running.
		LevelNumber = 5;
		(GameObject.Find("GameManager").GetComponent(typeof(GamePlay)) as GamePlay).CurrentLevel = LevelNumber;
		// The system cursor is hidden and the MouseCursor texture is shown instead.
		Screen.showCursor = false;
		Screen.lockCursor = false;
		GameObject.Find("MouseCursor").guiTexture.enabled = true;
		GameObject.Find("NewEnemy_Window").guiTexture.enabled = true;
		GameObject.Find("Image_Window").guiTexture.enabled = true;
		GameObject.Find("OK_btn").guiTexture.enabled = true;
		// Update only advances waves while StopGame is false, so nothing spawns while the
		// new-enemy window and its OK button are up.
		GamePlay.StopGame = true;
		(GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game)) as Save_Load_Game).LoadData();
		GameObject.Find("PlayerHealth").guiText.text = PlayerScript.Life.ToString();
		GameObject.Find("PlayerArmor").guiText.text = PlayerScript.Armor.ToString();
	}

	/// <summary>
	/// Reconfigures and restarts one spawner found by name. CreatedNumber is reset to 0, so
	/// CheckAllEnemiesDied treats it as unfinished until it produces Count again. For example,
	/// Create("Create_Car_Soilders_1", 5, 15, 2, "Car", 3, 1) sets StartTime 5, TimeToCreate 15 and
	/// Count 2, plus SoilderCount 3 and SpawnNum 1. Calling it again on a spawner mid-wave
	/// overwrites its settings and restarts its count.
	/// </summary>
	public virtual void Create(string ObjectName, float StartTime, float CreatingTime, int Count, string CarryType, int CarryCount, int Spawn) {
		(GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects)) as CreateObjects).StartTime = StartTime;
		(GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects)) as CreateObjects).TimeToCreate = CreatingTime;
		(GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects)) as CreateObjects).Count = Count;
		(GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects)) as CreateObjects).CreatedNumber = 0;
		// "Car" and "Plane" set the same two fields. Any other CarryType, such as string.Empty,
		// leaves SoilderCount and SpawnNum at whatever the spawner last held.
		if (CarryType == "Car") {
			(GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects)) as CreateObjects).SoilderCount = CarryCount;
			(GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects)) as CreateObjects).SpawnNum = Spawn;
		}
		else {
			if (CarryType == "Plane") {
				(GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects)) as CreateObjects).SoilderCount = CarryCount;
				(GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects)) as CreateObjects).SpawnNum = Spawn;
			}
		}
		(GameObject.Find(ObjectName).GetComponent(typeof(CreateObjects)) as CreateObjects).StartCreating = true;
	}

	/// <summary>
	/// A wave is cleared only when every listed spawner has produced its full Count and no children
	/// remain under "Enemys". Both are needed. Counting live enemies alone would pass in the gap
	/// before a delayed spawner starts. Create_Aids_1 is not in this list, so it never holds up
	/// the check.
	/// </summary>
	public virtual bool CheckAllEnemiesDied() {
		// A spawner left out of the current wave keeps the CreatedNumber and Count from its last
		// Create call, so once it finished earlier it stays satisfied here.
		return ((
			(GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects)) as CreateObjects).CreatedNumber >=
			(GameObject.Find("Create_Soilders_1").GetComponent(typeof(CreateObjects)) as CreateObjects).Count &&
			(GameObject.Find("Create_Soilders_2").GetComponent(typeof(CreateObjects)) as CreateObjects).CreatedNumber >=
			(GameObject.Find("Create_Soilders_2").GetComponent(typeof(CreateObjects)) as CreateObjects).Count &&
			(GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects)) as CreateObjects).CreatedNumber >=
			(GameObject.Find("Create_Car_Soilders_1").GetComponent(typeof(CreateObjects)) as CreateObjects).Count &&
			(GameObject.Find("Create_Car_Soilders_2").GetComponent(typeof(CreateObjects)) as CreateObjects).CreatedNumber >=
			(GameObject.Find("Create_Car_Soilders_2").GetComponent(typeof(CreateObjects)) as CreateObjects).Count &&
			(GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects)) as CreateObjects).CreatedNumber >=
			(GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects)) as CreateObjects).Count &&
			(GameObject.Find("Create_Helecopters_2").GetComponent(typeof(CreateObjects)) as CreateObjects).CreatedNumber >=
			(GameObject.Find("Create_Helecopters_2").GetComponent(typeof(CreateObjects)) as CreateObjects).Count &&
			(GameObject.Find("Create_Helecopter_Soilders_1").GetComponent(typeof(CreateObjects)) as CreateObjects).CreatedNumber >=
			(GameObject.Find("Create_Helecopter_Soilders_1").GetComponent(typeof(CreateObjects)) as CreateObjects).Count &&
			(GameObject.Find("Create_Helecopter_Soilders_2").GetComponent(typeof(CreateObjects)) as CreateObjects).CreatedNumber >=
			(GameObject.Find("Create_Helecopter_Soilders_2").GetComponent(typeof(CreateObjects)) as CreateObjects).Count &&
			(GameObject.Find("Create_Tanks_1").GetComponent(typeof(CreateObjects)) as CreateObjects).CreatedNumber >=
			(GameObject.Find("Create_Tanks_1").GetComponent(typeof(CreateObjects)) as CreateObjects).Count &&
			(GameObject.Find("Create_Tanks_2").GetComponent(typeof(CreateObjects)) as CreateObjects).CreatedNumber >=
			(GameObject.Find("Create_Tanks_2").GetComponent(typeof(CreateObjects)) as CreateObjects).Count &&
			(GameObject.Find("Create_Stars_1").GetComponent(typeof(CreateObjects)) as CreateObjects).CreatedNumber >=
			(GameObject.Find("Create_Stars_1").GetComponent(typeof(CreateObjects)) as CreateObjects).Count &&
			GameObject.Find("Enemys").transform.childCount == 0));
	}

	/// <summary>
	/// Called every frame; it performs at most one step transition per frame.
	/// </summary>
	public virtual void Update() {
		// When the game is paused, or while the score screen runs, only the else branch below can
		// act.
		if (!GamePlay.StopGame && !Win_Level) {
			if (Steps == 0) {
				// This warm-up step uses one frame, so wave 1 is launched on the next frame with
				// no timed delay.
				Steps = 1;
			}
			else {
				if (Steps == 1) {
					// Random.Range with int arguments excludes the upper bound, so the star
					// spawner's start value is an integer from 10 to 39.
					Create("Create_Stars_1", UnityEngine.Random.Range(10, 40), 0, 1, string.Empty, 0, 0);
					Create("Create_Car_Soilders_1", 5, 15, 2, "Car", 3, 1);
					Create("Create_Car_Soilders_2", 0, 10, 2, "Car", 3, 3);
					Create("Create_Helecopters_1", 0, 15, 3, string.Empty, 0, 0);
					Create("Create_Tanks_1", 0, 15, 3, string.Empty, 0, 0);
					Create("Create_Tanks_2", 5, 10, 3, string.Empty, 0, 0);
					Steps = 2;
				}
				else {
					if (Steps == 2) {
						// Once the wave is cleared, the next launch is scheduled 3 seconds later.
						// For example, a clear at Time.time 120.4 launches wave 2 on the first
						// frame at or after 123.4.
						if (CheckAllEnemiesDied()) {
							Steps = 3;
							DontRepeat = false;
							TimeToStart = Time.time + 3;
						}
					}
					else {
						if (Steps == 3) {
							if (Time.time >= TimeToStart) {
								// The label is updated in the same frame as the wave launch, not
								// when the previous wave was cleared.
								GameObject.Find("PlayerRound").guiText.text = "2/" + AttacksCount;
								Steps = 4;
								Create("Create_Car_Soilders_1", 10, 20, 2, "Car", 3, 1);
								Create("Create_Car_Soilders_2", 5, 25, 2, "Car", 3, 3);
								Create("Create_Helecopters_1", 5, 15, 3, string.Empty, 0, 0);
								Create("Create_Helecopter_Soilders_1", 0, 20, 3, "Plane", 3, 1);
								Create("Create_Helecopter_Soilders_2", 15, 40, 1, "Plane", 3, 3);
								Create("Create_Tanks_1", 0, 20, 3, string.Empty, 0, 0);
								Create("Create_Tanks_2", 5, 20, 3, string.Empty, 0, 0);
							}
						}
						else {
							if (Steps == 4) {
								if (CheckAllEnemiesDied()) {
									Steps = 5;
									DontRepeat = false;
									TimeToStart = Time.time + 3;
								}
							}
							else {
								if (Steps == 5) {
									if (Time.time >= TimeToStart) {
										GameObject.Find("PlayerRound").guiText.text = "3/" + AttacksCount;
										Steps = 6;
										Create("Create_Stars_1", UnityEngine.Random.Range(10, 40), 0, 1, string.Empty, 0, 0);
										// Create_Aids_1 is started in waves 3 and 6 only. It is
										// absent from CheckAllEnemiesDied, so it never delays a
										// wave clear.
										Create("Create_Aids_1", 0, 0, 1, string.Empty, 0, 0);
										Create("Create_Soilders_1", 0, 5, 5, string.Empty, 0, 0);
										Create("Create_Car_Soilders_1", 0, 25, 2, "Car", 3, 1);
										Create("Create_Car_Soilders_2", 15, 25, 1, "Car", 3, 3);
										Create("Create_Helecopters_1", 5, 15, 4, string.Empty, 0, 0);
										Create("Create_Helecopter_Soilders_1", 0, 25, 2, "Plane", 3, 1);
										Create("Create_Helecopter_Soilders_2", 10, 15, 2, "Plane", 3, 3);
										Create("Create_Tanks_1", 0, 30, 3, string.Empty, 0, 0);
										Create("Create_Tanks_2", 15, 20, 3, string.Empty, 0, 0);
									}
								}
								else {
									if (Steps == 6) {
										if (CheckAllEnemiesDied()) {
											Steps = 7;
											DontRepeat = false;
											// This gap is 2 seconds, while the other gaps between
											// waves are 3.
											TimeToStart = Time.time + 2;
										}
									}
									else {
										if (Steps == 7) {
											if (Time.time >= TimeToStart) {
												GameObject.Find("PlayerRound").guiText.text = "4/" + AttacksCount;
												Steps = 8;
												// Create_Soilders_2 is first used in wave 4. Before
												// that, CheckAllEnemiesDied reads whatever values
												// its spawner held from setup.
												Create("Create_Soilders_1", 0, 5, 6, string.Empty, 0, 0);
												Create("Create_Soilders_2", 5, 5, 6, string.Empty, 0, 0);
												Create("Create_Car_Soilders_1", 5, 20, 4, "Car", 3, 1);
												Create("Create_Car_Soilders_2", 10, 20, 4, "Car", 3, 3);
												Create("Create_Helecopters_1", 15, 15, 5, string.Empty, 0, 0);
												Create("Create_Helecopter_Soilders_1", 0, 25, 4, "Plane", 3, 1);
												Create("Create_Helecopter_Soilders_2", 10, 25, 4, "Plane", 3, 3);
												Create("Create_Tanks_1", 0, 15, 4, string.Empty, 0, 0);
												Create("Create_Tanks_2", 5, 20, 4, string.Empty, 0, 0);
											}
										}
										else {
											if (Steps == 8) {
												if (CheckAllEnemiesDied()) {
													Steps = 9;
													DontRepeat = false;
													TimeToStart = Time.time + 3;
												}
											}
											else {
												if (Steps == 9) {
													if (Time.time >= TimeToStart) {
														GameObject.Find("PlayerRound").guiText.text = "5/" + AttacksCount;
														Steps = 10;
														Create("Create_Soilders_1", 0, 5, 8, string.Empty, 0, 0);
														Create("Create_Soilders_2", 5, 5, 8, string.Empty, 0, 0);
														Create("Create_Car_Soilders_1", 5, 20, 5, "Car", 3, 1);
														Create("Create_Car_Soilders_2", 10, 20, 5, "Car", 3, 3);
														Create("Create_Helecopters_1", 15, 20, 5, string.Empty, 0, 0);
														Create("Create_Helecopter_Soilders_1", 0, 20, 4, "Plane", 3, 1);
														Create("Create_Helecopter_Soilders_2", 10, 25, 4, "Plane", 3, 3);
														Create("Create_Tanks_1", 0, 20, 5, string.Empty, 0, 0);
														Create("Create_Tanks_2", 5, 20, 4, string.Empty, 0, 0);
													}
												}
												else {
													if (Steps == 10) {
														if (CheckAllEnemiesDied()) {
															Steps = 11;
															DontRepeat = false;
															TimeToStart = Time.time + 3;
														}
													}
													else {
														if (Steps == 11) {
															if (Time.time >= TimeToStart) {
																GameObject.Find("PlayerRound").guiText.text = "6/" + AttacksCount;
																Steps = 12;
																// The final wave's star start range is widened to
																// 10..49.
																Create("Create_Stars_1", UnityEngine.Random.Range(10, 50), 0, 1, string.Empty, 0, 0);
																Create("Create_Aids_1", 0, 0, 1, string.Empty, 0, 0);
																Create("Create_Soilders_1", 0, 5, 8, string.Empty, 0, 0);
																Create("Create_Soilders_2", 20, 5, 8, string.Empty, 0, 0);
																Create("Create_Car_Soilders_1", 0, 30, 2, "Car", 3, 1);
																Create("Create_Car_Soilders_2", 20, 30, 2, "Car", 3, 2);
																Create("Create_Helecopters_1", 15, 20, 5, string.Empty, 0, 0);
																// Create_Helecopters_2 is only launched in this
																// final wave.
																Create("Create_Helecopters_2", 0, 20, 4, string.Empty, 0, 0);
																Create("Create_Helecopter_Soilders_1", 0, 30, 3, "Plane", 3, 1);
																Create("Create_Helecopter_Soilders_2", 15, 30, 3, "Plane", 3, 3);
																Create("Create_Tanks_1", 0, 20, 2, string.Empty, 0, 0);
																Create("Create_Tanks_2", 20, 25, 2, string.Empty, 0, 0);
															}
														}
														else {
															if (Steps == 12) {
																// The first reinforcement burst is keyed on
																// Create_Helecopters_1 having produced 2 units.
																// DontRepeat becomes true, so the burst is not
																// relaunched every frame while the count stays at 2.
																if (!DontRepeat &&
																    (GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects)) as CreateObjects).CreatedNumber == 2) {
																	Create("Create_Soilders_1", 0, 5, 3, string.Empty, 0, 0);
																	Create("Create_Soilders_2", 0, 5, 3, string.Empty, 0, 0);
																	Create("Create_Car_Soilders_2", 10, 1, 1, "Car", 3, 2);
																	DontRepeat = true;
																}
																// The second burst needs DontRepeat already true, so
																// it can only follow the first, at a count of 4.
																// Resetting DontRepeat to false afterwards blocks
																// both conditions while the count stays at 4.
																if (DontRepeat &&
																    (GameObject.Find("Create_Helecopters_1").GetComponent(typeof(CreateObjects)) as CreateObjects).CreatedNumber == 4) {
																	Create("Create_Tanks_1", 0, 0, 1, string.Empty, 0, 0);
																	Create("Create_Tanks_2", 5, 15, 2, string.Empty, 0, 0);
																	Create("Create_Soilders_1", 0, 5, 5, string.Empty, 0, 0);
																	Create("Create_Soilders_2", 5, 5, 3, string.Empty, 0, 0);
																	Create("Create_Car_Soilders_1", 0, 15, 2, "Car", 3, 1);
																	Create("Create_Car_Soilders_2", 5, 15, 2, "Car", 3, 2);
																	DontRepeat = false;
																}
																// The bursts reset CreatedNumber on the spawners
																// they restart, so this check cannot pass in the
																// same frame as a burst. The wave only ends after
																// the reinforcements are also spawned and killed.
																// Create_Helecopters_1 has Count 5 here, so both
																// thresholds are reached before it can count as
																// finished, as long as its count passes through 2
																// and 4.
																if (CheckAllEnemiesDied()) {
																	Steps = 13;
																	DontRepeat = false;
																	TimeToStart = Time.time + 3;
																}
															}
															else {
																if (Steps == 13) {
																	if (Time.time >= TimeToStart) {
																		// Steps returns to 0 and StopGame is set true below.
																		// After the score screen clears Win_Level, Update
																		// stays idle and does not restart the waves, for as
																		// long as StopGame stays true.
																		Steps = 0;
																		DontRepeat = false;
																		Win_Level = true;
																		GameObject.Find("PlayerCamera").camera.enabled = true;
																		GameObject.Find("Camera_Plane").camera.enabled = false;
																		GamePlay.StopGame = true;
																		(GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game)) as Save_Load_Game).LoadData();
							// Stars earned in this run, read from the player's PlayerScript
							// component after LoadData.
							int newStars = (GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript)) as PlayerScript).Stars;
							int bestStars = (int)PlayerScript.LevelStars[LevelNumber];
							// Only the improvement over the stored best is added to AllStars. For
							// example, best 3 and earned 5 adds 2 and stores 5, while earned 2
							// adds 0 and keeps 3.
							if (newStars > bestStars) {
								newStars -= bestStars;
																			PlayerScript.LevelStars[LevelNumber] = (GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript)) as PlayerScript).Stars;
							}
							else {
								newStars = 0;
							}
																		PlayerScript.AllStars += newStars;
																		// Unlock progress only moves forward. If
																		// OpendLevel_Number is already above 6, it is left
																		// unchanged.
																		if (PlayerScript.OpendLevel_Number < LevelNumber + 1) {
																			PlayerScript.OpendLevel_Number = LevelNumber + 1;
																		}
																		(GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(Save_Load_Game)) as Save_Load_Game).SaveData();
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		else {
			// Score-screen sequence. It runs when the game is paused but Win_Level is set, which
			// is the state the win step leaves behind.
			if (Win_Level) {
				if (WinSteps == 0) {
							// The cursor is unlocked and the custom cursor texture is shown, so
							// the buttons on the score window can be used.
							Screen.lockCursor = false;
							GameObject.Find("MouseCursor").guiTexture.enabled = true;
					GameObject.Find("Score_window").audio.Play();
					// All four panel textures start fully transparent before they are enabled, so
					// they appear by fading instead of popping in. Color is a value type, so each
					// change is made on a copy that is assigned back.
					var scoreColor = GameObject.Find("Score_window").guiTexture.color;
					scoreColor.a = 0;
					GameObject.Find("Score_window").guiTexture.color = scoreColor;
					var nextColor = GameObject.Find("Next_Level").guiTexture.color;
					nextColor.a = 0;
					GameObject.Find("Next_Level").guiTexture.color = nextColor;
					var upgradeColor = GameObject.Find("Upgrade_Level").guiTexture.color;
					upgradeColor.a = 0;
					GameObject.Find("Upgrade_Level").guiTexture.color = upgradeColor;
					var repeatColor = GameObject.Find("Repeat_Level").guiTexture.color;
					repeatColor.a = 0;
					GameObject.Find("Repeat_Level").guiTexture.color = repeatColor;
					GameObject.Find("Score_window").guiTexture.enabled = true;
					GameObject.Find("Next_Level").guiTexture.enabled = true;
					GameObject.Find("Upgrade_Level").guiTexture.enabled = true;
					GameObject.Find("Repeat_Level").guiTexture.enabled = true;
					// Rows 1 to 5 are filled with the kill counts by type and the star total from
					// the player's PlayerScript. They stay hidden until WinSteps 2 reveals them.
					GameObject.Find("Row_Value_1").guiText.text = (GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript)) as PlayerScript).SoildersKilled.ToString();
					GameObject.Find("Row_Value_2").guiText.text = (GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript)) as PlayerScript).CarsKilled.ToString();
					GameObject.Find("Row_Value_3").guiText.text = (GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript)) as PlayerScript).AirplanesKilled.ToString();
					GameObject.Find("Row_Value_4").guiText.text = (GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript)) as PlayerScript).TanksKilled.ToString();
					GameObject.Find("Row_Value_5").guiText.text = (GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript)) as PlayerScript).Stars.ToString();
					WinSteps = 1;
				}
				else {
					if (WinSteps == 1) {
						// Alpha rises by 0.05 each frame from 0, so the fade takes about ten
						// frames and its length depends on frame rate. Only the score window's
						// alpha is tested, and the other three textures follow it because they
						// started at 0 and change by the same step.
						if (GameObject.Find("Score_window").guiTexture.color.a < 0.5) {
							var scoreColor = GameObject.Find("Score_window").guiTexture.color;
							scoreColor.a += 0.05f;
							GameObject.Find("Score_window").guiTexture.color = scoreColor;
							var nextColor = GameObject.Find("Next_Level").guiTexture.color;
							nextColor.a += 0.05f;
							GameObject.Find("Next_Level").guiTexture.color = nextColor;
							var upgradeColor = GameObject.Find("Upgrade_Level").guiTexture.color;
							upgradeColor.a += 0.05f;
							GameObject.Find("Upgrade_Level").guiTexture.color = upgradeColor;
							var repeatColor = GameObject.Find("Repeat_Level").guiTexture.color;
							repeatColor.a += 0.05f;
							GameObject.Find("Repeat_Level").guiTexture.color = repeatColor;
						}
						else {
							// After the fade, the first row appears half a second later.
							TimeToStart = Time.time + 0.5f;
							WinSteps = 2;
							RowNum = 1;
						}
					}
					else {
						if (WinSteps == 2) {
							if (Time.time >= TimeToStart) {
								// Each reveal turns on row RowNum's label and value under
								// Scores_Items and plays its sound. With a 0.5-second gap, rows 1
								// to 5 finish about two seconds after the first.
								GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).GetComponent<GUITexture>().enabled = true;
								GameObject.Find("Scores_Items").transform.Find("Row_Value_" + RowNum).GetComponent<GUIText>().enabled = true;
								GameObject.Find("Scores_Items").transform.Find("Row_" + RowNum).audio.Play();
								// After row 5 the sequence ends. With Win_Level false and StopGame
								// still true, neither branch of Update does anything more.
								if (RowNum >= 5) {
									WinSteps = 0;
									Win_Level = false;
								}
								else {
									RowNum++;
									TimeToStart = Time.time + 0.5f;
								}
							}
						}
					}
				}
			}
		}
	}
}
