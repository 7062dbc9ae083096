/*
 * Drives one button of a GUITexture-based menu, either on the MainMenu scene or in the pause menu
 * of any other scene. Start renames the GameObject after its first set function flag. The other
 * handlers then find sibling buttons, the background, the custom cursor and the confirmation
 * panels by those names through GameObject.Find. The mouse handlers give hover feedback through
 * colour, texture, sound and a pulsing scale, and act on release: OnMouseDown lowers the button
 * and OnMouseUp raises it by the same offset. Every instance also polls Escape in Update to open
 * or back out of the pause menu, sharing pause and music state through GamePlay's static StopGame
 * and StopMusic flags.
 */
using UnityEngine;
using System.Collections;

[System.Serializable()]

[RequireComponent (typeof (AudioSource))]

public class MenuItemNew : MonoBehaviour
{
	
		/// <summary>
		/// Name of the background GUITexture object. Start stretches it to the screen when this is
		/// the StartGame button, and the About, Explain, Credits and BackToMainMenu buttons swap
		/// its texture.
		/// </summary>
		public string GuiBackgroundName = "MenuBackground";
	
		/// <summary>
		/// Names of the exit, main-menu and stages-menu confirmation panels. OnMouseUp and Update
		/// read each panel's enabled state to tell which dialog is open.
		/// </summary>
		public string GuiConfirmExitName = "GUI_ConfirmExit";
	
		public string GUIConfirmMainMenu = "GUI_ConfirmMainMenu";
	
		public string GUIConfirmStagesMenu = "GUI_ConfirmStagesMenu";
	
		/// <summary>
		/// Function flags. Start and OnMouseUp test them in a fixed order, and the first true one
		/// decides the button's name and action.
		/// </summary>
		public Button_Function ButtonsFunctions = new Button_Function();
	
		public Change_Colors ChangeColors = new Change_Colors();
	
		public Scale_Button ScaleButton = new Scale_Button();
	
		public Button_Position ButtonPosition = new Button_Position();
	
		public Button_Sounds ButtonSounds = new Button_Sounds();
	
		public Button_Texture ButtonTexture = new Button_Texture();
	
		/// <summary>
		/// Scale captured in Start. It is the lower bound of the hover pulse and the value
		/// OnMouseExit restores.
		/// </summary>
		private float ButtonWidth;
	
		private float ButtonHeight;
	
		/// <summary>
		/// True while the hover pulse is shrinking, false while it grows.
		/// </summary>
		private bool Scaled;
	
		public virtual void Start ()
		{
			// The system cursor stays hidden because Update draws the MouseCursor texture at the
			// mouse position instead.
			Screen.showCursor = false;
			ButtonWidth = transform.localScale.x;
			ButtonHeight = transform.localScale.y;
			// Only the first true flag in this chain names the object, and if none of these flags
			// is set the scene name is kept. Other handlers look buttons up by these exact
			// strings, so changing a name here changes what they can find.
			if (ButtonsFunctions.Music) {
				transform.gameObject.name = "MusicOn_Off";
			} else {
				if (ButtonsFunctions.StartGame) {
					// pixelInset returns a Rect copy, so each edit reads it, changes one field and
					// writes it back. On a 1024x768 screen the background becomes 1024 by 768 with
					// x = -512 and y = -384, which centres it on its position.
					Rect inset = GameObject.Find (GuiBackgroundName).guiTexture.pixelInset;
					inset.width = Screen.width;
					GameObject.Find (GuiBackgroundName).guiTexture.pixelInset = inset;
					Rect inset2 = GameObject.Find (GuiBackgroundName).guiTexture.pixelInset;
					inset2.height = Screen.height;
					GameObject.Find (GuiBackgroundName).guiTexture.pixelInset = inset2;
					Rect inset3 = GameObject.Find (GuiBackgroundName).guiTexture.pixelInset;
					inset3.x = Screen.width / 2 * - 1;
					GameObject.Find (GuiBackgroundName).guiTexture.pixelInset = inset3;
					Rect inset4 = GameObject.Find (GuiBackgroundName).guiTexture.pixelInset;
					inset4.y = Screen.height / 2 * - 1;
					GameObject.Find (GuiBackgroundName).guiTexture.pixelInset = inset4;
					transform.gameObject.name = "StartGame";
				} else {
					if (ButtonsFunctions.About) {
						transform.gameObject.name = "AboutGame";
					} else {
						if (ButtonsFunctions.Explain) {
							transform.gameObject.name = "GameExplain";
						} else {
							if (ButtonsFunctions.Credits) {
								transform.gameObject.name = "GameCredits";
							} else {
								if (ButtonsFunctions.BackToMainMenu) {
									transform.gameObject.name = "BackToMainMenu";
								} else {
									if (ButtonsFunctions.ConfirmExitYes) {
										transform.gameObject.name = "ConfirmExit_Yes";
									} else {
										if (ButtonsFunctions.ConfirmExitNo) {
											transform.gameObject.name = "ConfirmExit_No";
										} else {
											if (ButtonsFunctions.ConfirmMainMenuYes) {
												transform.gameObject.name = "ConfirmMainMenu_Yes";
											} else {
												if (ButtonsFunctions.ConfirmMainMenuNo) {
													transform.gameObject.name = "ConfirmMainMenu_No";
												} else {
													if (ButtonsFunctions.GoToMainMenu) {
														transform.gameObject.name = "GoToMainMenu";
													} else {
														if (ButtonsFunctions.Resume) {
															transform.gameObject.name = "ResumeGame";
														} else {
															if (ButtonsFunctions.GoToStagesMenu) {
																transform.gameObject.name = "GoToStagesMenu";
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
	
		public virtual IEnumerator OnMouseUp ()
		{
			// Raises the button by the same ButtonPosition.Y that OnMouseDown subtracted,
			// returning it to its resting height.
			if (ButtonPosition.ChangePosition) {
				Vector3 position = transform.position;
				position.y += ButtonPosition.Y;
				transform.position = position;
			}
			// On the main menu, StartGame loads its configured level. About, Explain and Credits
			// hide the main buttons, which shows BackToMainMenu, and BackToMainMenu reverses that.
			// Each of these swaps the background texture only if one is assigned.
			if (Application.loadedLevelName == "MainMenu") {
				if (ButtonsFunctions.StartGame) {
					Application.LoadLevel (ButtonsFunctions.LoadLevel);
				} else {
					if (ButtonsFunctions.About) {
						ShowHideMainMenuButtons (false);
						if (ButtonsFunctions.BackgoundTexture != null) {
							GameObject.Find (GuiBackgroundName).guiTexture.texture = ButtonsFunctions.BackgoundTexture;
						}
					} else {
						if (ButtonsFunctions.Explain) {
							ShowHideMainMenuButtons (false);
							if (ButtonsFunctions.BackgoundTexture != null) {
								GameObject.Find (GuiBackgroundName).guiTexture.texture = ButtonsFunctions.BackgoundTexture;
							}
						} else {
							if (ButtonsFunctions.Credits) {
								ShowHideMainMenuButtons (false);
								if (ButtonsFunctions.BackgoundTexture != null) {
									GameObject.Find (GuiBackgroundName).guiTexture.texture = ButtonsFunctions.BackgoundTexture;
								}
							} else {
								if (ButtonsFunctions.BackToMainMenu) {
									ShowHideMainMenuButtons (true);
									if (ButtonsFunctions.BackgoundTexture != null) {
										GameObject.Find (GuiBackgroundName).guiTexture.texture = ButtonsFunctions.BackgoundTexture;
									}
								}
							}
						}
					}
				}
			} else {
				// Outside MainMenu the button belongs to the pause menu or to one of its
				// confirmation dialogs.
				if (ButtonsFunctions.Resume) {
					ShowHideGamePlayMenu (false);
					GameObject.Find ("PauseBlackScreen").guiTexture.enabled = false;
					// Play resumes only if NewEnemy_Window is not showing. The 0.2 second wait
					// before unpausing and locking the cursor works because Unity runs an
					// OnMouseUp that returns IEnumerator as a coroutine.
					if (!GameObject.Find ("NewEnemy_Window").guiTexture.enabled) {
						yield return new WaitForSeconds(0.2f);
						GamePlay.StopGame = false;
						Screen.lockCursor = true;
						GameObject.Find ("MouseCursor").guiTexture.enabled = false;
						Screen.showCursor = false;
					}
					// Music restarts only when the MusicOn_Off button currently shows its MouseUp
					// texture. With AllowDown, its OnMouseDown switches between MouseDown and
					// MouseUp on alternate presses.
					if (GameObject.Find ("MusicOn_Off").guiTexture.texture == ((MenuItemNew)GameObject.Find ("MusicOn_Off").GetComponent (typeof(MenuItemNew))).ButtonTexture.MouseUp) {
						GameObject.Find ("Music_Level").audio.Play ();
						GamePlay.StopMusic = false;
					}
				} else {
					// Opening a confirmation hides the pause menu and shows the dialog panel
					// together with its Yes and No buttons.
					if (ButtonsFunctions.GoToStagesMenu) {
						ShowHideGamePlayMenu (false);
						GameObject.Find (GUIConfirmStagesMenu).guiTexture.enabled = true;
						GameObject.Find ("ConfirmStagesMenu_Yes").guiTexture.enabled = true;
						GameObject.Find ("ConfirmStagesMenu_No").guiTexture.enabled = true;
					} else {
						if (ButtonsFunctions.GoToMainMenu) {
							ShowHideGamePlayMenu (false);
							GameObject.Find (GUIConfirmMainMenu).guiTexture.enabled = true;
							GameObject.Find ("ConfirmMainMenu_Yes").guiTexture.enabled = true;
							GameObject.Find ("ConfirmMainMenu_No").guiTexture.enabled = true;
						} else {
							if (ButtonsFunctions.Exit) {
								ShowHideGamePlayMenu (false);
								GameObject.Find (GuiConfirmExitName).guiTexture.enabled = true;
								GameObject.Find ("ConfirmExit_Yes").guiTexture.enabled = true;
								GameObject.Find ("ConfirmExit_No").guiTexture.enabled = true;
							} else {
								// Yes and No buttons act only for the dialog whose panel is
								// enabled. No restores the pause menu and hides that dialog.
								if (GameObject.Find (GUIConfirmMainMenu).guiTexture.enabled) {
									if (ButtonsFunctions.ConfirmMainMenuYes) {
										Application.LoadLevel ("MainMenu");
									} else {
										if (ButtonsFunctions.ConfirmMainMenuNo) {
											ShowHideGamePlayMenu (true);
											GameObject.Find (GUIConfirmMainMenu).guiTexture.enabled = false;
											GameObject.Find ("ConfirmMainMenu_Yes").guiTexture.enabled = false;
											GameObject.Find ("ConfirmMainMenu_No").guiTexture.enabled = false;
										}
									}
								} else {
									if (GameObject.Find (GUIConfirmStagesMenu).guiTexture.enabled) {
										if (ButtonsFunctions.ConfirmStagesMenuYes) {
											Application.LoadLevel ("Levels_Upgrade");
										} else {
											if (ButtonsFunctions.ConfirmStagesMenuNo) {
												ShowHideGamePlayMenu (true);
												GameObject.Find (GUIConfirmStagesMenu).guiTexture.enabled = false;
												GameObject.Find ("ConfirmStagesMenu_Yes").guiTexture.enabled = false;
												GameObject.Find ("ConfirmStagesMenu_No").guiTexture.enabled = false;
											}
										}
									}
									// This check is not chained to the stages-menu check, so the
									// exit dialog is tested whether or not a stages-menu dialog
									// was open.
									if (GameObject.Find (GuiConfirmExitName).guiTexture.enabled) {
										if (ButtonsFunctions.ConfirmExitYes) {
											Application.Quit ();
										} else {
											if (ButtonsFunctions.ConfirmExitNo) {
												ShowHideGamePlayMenu (true);
												GameObject.Find (GuiConfirmExitName).guiTexture.enabled = false;
												GameObject.Find ("ConfirmExit_Yes").guiTexture.enabled = false;
												GameObject.Find ("ConfirmExit_No").guiTexture.enabled = false;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// With AllowDown set, the texture OnMouseDown chose is kept. Other buttons return to
			// their MouseUp texture.
			if (ButtonTexture.MouseUp != null && !ButtonTexture.AllowDown) {
				guiTexture.texture = ButtonTexture.MouseUp;
			}
			if (ButtonSounds.Mouse_Up != null) {
				audio.clip = ButtonSounds.Mouse_Up;
				audio.Play ();
			}
		}
	
		public virtual void Update ()
		{
			// Every button instance runs this each frame. The custom cursor is drawn 8 pixels
			// right of and 2 pixels above the mouse, so a mouse at (100, 200) gives an inset at
			// (108, 202).
			if (GameObject.Find ("MouseCursor").guiTexture.enabled) {
				Rect cursorInset = GameObject.Find ("MouseCursor").guiTexture.pixelInset;
				cursorInset.x = Input.mousePosition.x + 8;
				GameObject.Find ("MouseCursor").guiTexture.pixelInset = cursorInset;
				Rect cursorInset2 = GameObject.Find ("MouseCursor").guiTexture.pixelInset;
				cursorInset2.y = Input.mousePosition.y + 2;
				GameObject.Find ("MouseCursor").guiTexture.pixelInset = cursorInset2;
			}
			// In any scene, Escape shows the custom cursor, pauses the Music_Level audio and sets
			// StopMusic.
			if (Input.GetKeyUp (KeyCode.Escape)) {
				Screen.showCursor = false;
				GameObject.Find ("MouseCursor").guiTexture.enabled = true;
				GameObject.Find ("Music_Level").audio.Pause ();
				GamePlay.StopMusic = true;
				if (Application.loadedLevelName != "MainMenu") {
					// Once the pause menu is up, nothing more happens. This also keeps later
					// button instances handling the same Escape frame from running the pause steps
					// again.
					if (GameObject.Find ("ResumeGame").guiTexture.enabled) {
						return;
					}
					if (GameObject.Find ("GoToStagesMenu").guiTexture.enabled) {
						return;
					}
					// When the main-menu confirmation is open, Escape closes it and returns to the
					// pause menu instead of pausing again.
					if (GameObject.Find (GUIConfirmMainMenu).guiTexture.enabled) {
						ShowHideGamePlayMenu (true);
						GameObject.Find (GUIConfirmMainMenu).guiTexture.enabled = false;
						GameObject.Find ("ConfirmMainMenu_Yes").guiTexture.enabled = false;
						GameObject.Find ("ConfirmMainMenu_No").guiTexture.enabled = false;
					} else {
						ShowHideGamePlayMenu (true);
						GamePlay.StopGame = true;
						GameObject.Find ("PauseBlackScreen").guiTexture.enabled = true;
					}
				}
			}
		}
	
		/// <summary>
		/// Sets the visibility of the pause menu buttons, its panel and the music toggle. Any
		/// object GameObject.Find can't locate is skipped through UnityEngine.Object's bool
		/// conversion.
		/// </summary>
		public virtual void ShowHideGamePlayMenu (bool State)
		{
			if ((bool)GameObject.Find ("ResumeGame")) {
				GameObject.Find ("ResumeGame").guiTexture.enabled = State;
			}
			if ((bool)GameObject.Find ("GoToMainMenu")) {
				GameObject.Find ("GoToMainMenu").guiTexture.enabled = State;
			}
			if ((bool)GameObject.Find ("GamePlayMenu")) {
				GameObject.Find ("GamePlayMenu").guiTexture.enabled = State;
			}
			if ((bool)GameObject.Find ("GoToStagesMenu")) {
				GameObject.Find ("GoToStagesMenu").guiTexture.enabled = State;
			}
			if ((bool)GameObject.Find ("MusicOn_Off")) {
				GameObject.Find ("MusicOn_Off").guiTexture.enabled = State;
			}
		}
	
		/// <summary>
		/// Shows or hides the four main menu buttons. In the MainMenu scene, BackToMainMenu always
		/// takes the opposite state, so it appears when they hide.
		/// </summary>
		public virtual void ShowHideMainMenuButtons (bool State)
		{
			if ((bool)GameObject.Find ("StartGame")) {
				GameObject.Find ("StartGame").guiTexture.enabled = State;
			}
			if ((bool)GameObject.Find ("AboutGame")) {
				GameObject.Find ("AboutGame").guiTexture.enabled = State;
			}
			if ((bool)GameObject.Find ("GameExplain")) {
				GameObject.Find ("GameExplain").guiTexture.enabled = State;
			}
			if ((bool)GameObject.Find ("GameCredits")) {
				GameObject.Find ("GameCredits").guiTexture.enabled = State;
			}
			if ((Application.loadedLevelName == "MainMenu") && (bool)GameObject.Find ("BackToMainMenu")) {
				if (State) {
					GameObject.Find ("BackToMainMenu").guiTexture.enabled = false;
				} else {
					GameObject.Find ("BackToMainMenu").guiTexture.enabled = true;
				}
			}
		}
	
		/// <summary>
		/// This pulses the button while hovered. It grows by ScaledValue each frame until x reaches
		/// MaxScale, then shrinks back to its width from Start, then grows again. With ScaledValue 0.01
		/// from 0.2 to a MaxScale of 0.3, growing takes about 10 frames.
		/// </summary>
		public virtual void OnMouseOver ()
		{
			if (ScaleButton.Scale) {
				if (transform.localScale.x < ScaleButton.MaxScale && !Scaled) {
					Vector3 localScale = transform.localScale;
					localScale.x += ScaleButton.ScaledValue;
					transform.localScale = localScale;
					Vector3 localScale2 = transform.localScale;
					localScale2.y += ScaleButton.ScaledValue;
					transform.localScale = localScale2;
				} else {
					Scaled = true;
				}
				
				// Both checks run in the same frame. The frame where x reaches MaxScale sets
				// Scaled and already shrinks once, and the frame where x is no longer above
				// ButtonWidth clears Scaled so the next frame grows again.
				if (transform.localScale.x > ButtonWidth && Scaled) {
					Vector3 localScale3 = transform.localScale;
					localScale3.x -= ScaleButton.ScaledValue;
					transform.localScale = localScale3;
					Vector3 localScale4 = transform.localScale;
					localScale4.y -= ScaleButton.ScaledValue;
					transform.localScale = localScale4;
				} else {
					Scaled = false;
				}
			}
		}
	
		/// <summary>
		/// Lowers the button by ButtonPosition.Y until OnMouseUp raises it. With AllowDown, presses
		/// alternate between the MouseDown and MouseUp textures, making a two-state toggle.
		/// </summary>
		public virtual void OnMouseDown ()
		{
			if (ButtonPosition.ChangePosition) {
				Vector3 position = transform.position;
				position.y -= ButtonPosition.Y;
				transform.position = position;
			}
			if (ButtonTexture.AllowDown && guiTexture.texture == ButtonTexture.MouseDown) {
				guiTexture.texture = ButtonTexture.MouseUp;
			} else {
				if (ButtonTexture.MouseDown != null) {
					guiTexture.texture = ButtonTexture.MouseDown;
				}
			}
			if (ButtonSounds.Mouse_Down != null) {
				audio.clip = ButtonSounds.Mouse_Down;
				audio.Play ();
			}
		}
	
		public virtual void OnMouseEnter ()
		{
			// Applies the configured hover tint channel by channel. OnMouseExit sets all three
			// channels back to 0.5.
			if (ChangeColors.Change) {
				Color color = guiTexture.color;
				color.r = ChangeColors.R;
				guiTexture.color = color;
				Color color2 = guiTexture.color;
				color2.g = ChangeColors.G;
				guiTexture.color = color2;
				Color color3 = guiTexture.color;
				color3.b = ChangeColors.B;
				guiTexture.color = color3;
			}
			if (ButtonTexture.MouseEnter != null) {
				guiTexture.texture = ButtonTexture.MouseEnter;
			}
			if (ButtonSounds.Mouse_Enter != null) {
				audio.clip = ButtonSounds.Mouse_Enter;
				audio.Play ();
			}
		}
	
		public virtual void OnMouseExit ()
		{
			if (ChangeColors.Change) {
				Color color = guiTexture.color;
				color.r = 0.5f;
				guiTexture.color = color;
				Color color2 = guiTexture.color;
				color2.g = 0.5f;
				guiTexture.color = color2;
				Color color3 = guiTexture.color;
				color3.b = 0.5f;
				guiTexture.color = color3;
			}
			if (ScaleButton.Scale) {
				// Exit restores the scale saved in Start, which ends any pulse that was in
				// progress. Scaled is not reset, so the next hover may begin with a frame that clears it.
				Vector3 localScale = transform.localScale;
				localScale.x = ButtonWidth;
				transform.localScale = localScale;
				Vector3 localScale2 = transform.localScale;
				localScale2.y = ButtonHeight;
				transform.localScale = localScale2;
			}
			// Each hover texture and sound is optional and applies only when assigned.
			if (ButtonTexture.MouseExit != null) {
				guiTexture.texture = ButtonTexture.MouseExit;
			}
			if (ButtonSounds.Mouse_Exit != null) {
				audio.clip = ButtonSounds.Mouse_Exit;
				audio.Play ();
			}
		}
}
