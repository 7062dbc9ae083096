/*
 * Drives the in-game result and message buttons. Each button's GUITexture swaps between pressed
 * and released images and brightens on hover, and releasing it does an action chosen by the
 * GameObject's name: load the next or current stage, open the upgrade scene, close the new-enemy
 * window, or start the end screen. Press, release and hover do nothing while the GamePlayMenu
 * texture is shown. Finished_Game only sets state on release; Update then fades LastScreen in and
 * returns to MainMenu on a left-click once three seconds have passed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Buttons_GamePlay: MonoBehaviour {
    public Texture2D MouseDown;
    public Texture2D MouseUp;
    public AudioClip AudioEnter;
    public AudioClip AudioDown;
    private bool StartMove;
    private string WindowName;
    /// <summary>
    /// Set by the Finished_Game release; while true, Update runs the end-screen fade and waits for
    /// a click.
    /// </summary>
    private bool FinishedGame;
    /// <summary>
    /// Time.time value before which the click that leaves the end screen is ignored.
    /// </summary>
    private float TimeToSkip;

    public Buttons_GamePlay()
    {
        WindowName = string.Empty;
    }

    public virtual void OnMouseDown()
    {
        // While the pause menu texture is visible, buttons under it don't react.
        if (!GameObject.Find("GamePlayMenu").guiTexture.enabled)
        {
            if (AudioDown != null)
            {
                audio.clip = AudioDown;
                audio.Play();
            }
            guiTexture.texture = MouseDown;
        }
    }

    /// <summary>
    /// Returns IEnumerator so Unity runs it as a coroutine, which lets the OK_btn branch wait
    /// before resuming play.
    /// </summary>
    public virtual IEnumerator OnMouseUp()
    {
        if (!GameObject.Find("GamePlayMenu").guiTexture.enabled)
        {
            guiTexture.texture = MouseUp;
            
            // Loads the stage after the current one, e.g. CurrentLevel 3 loads "Stage_4".
            if (transform.name == "Next_Level")
                Application.LoadLevel("Stage_" + (((GamePlay) GameObject.Find("GameManager").GetComponent(typeof(GamePlay))).CurrentLevel + 1));
            else
                if (transform.name == "Upgrade_Level" || transform.name == "Upgrade_Level_Died")
                    Application.LoadLevel("Levels_Upgrade");
                else
                    if (transform.name == "Repeat_Level" || transform.name == "Repeat_Level_Died")
                {
                    // PlayerScript.AirAttackStart is static and keeps its value across LoadLevel,
                    // so it is cleared here before the same stage is reloaded.
                    PlayerScript.AirAttackStart = false;
                    GameObject.Find("Attack_Target").renderer.enabled = false;
                    // Rect is a struct, so pixelInset is read, changed and written back to reset
                    // the progress bar height to 75.
                    Rect inset = GameObject.Find("ActiveProgress").guiTexture.pixelInset;
                    inset.height = 75;
                    GameObject.Find("ActiveProgress").guiTexture.pixelInset = inset;
                    Application.LoadLevel("Stage_" + ((GamePlay) GameObject.Find("GameManager").GetComponent(typeof(GamePlay))).CurrentLevel);
                }
                else
                    if (transform.name == "OK_btn")
                {
                    // Hides the new-enemy message, its image, the OK button and the menu cursor,
                    // and shows the in-game pointer.
                    GameObject.Find("NewEnemy_Window").guiTexture.enabled = false;
                    GameObject.Find("Image_Window").guiTexture.enabled = false;
                    GameObject.Find("OK_btn").guiTexture.enabled = false;
                    GameObject.Find("MouseCursor").guiTexture.enabled = false;
                    GameObject.Find("Cursor_Pointer").guiTexture.enabled = true;
                    // Play resumes and the cursor locks only after this 0.2 s wait.
                    yield return new WaitForSeconds(0.2f);
                    GamePlay.StopGame = false;
                    Screen.lockCursor = true;
                }
                else if (transform.name == "Finished_Game") {
                	// The level music stops, the LastScreen audio plays, and the texture is
                	// enabled with alpha 0, so Update fades it in from fully transparent.
                	FinishedGame = true;
                	GameObject.Find("Music_Level").audio.Stop();
                	GameObject.Find("LastScreen").audio.Play();
                	Color lastScreenColor = GameObject.Find("LastScreen").guiTexture.color;
                	lastScreenColor.a = 0;
                	GameObject.Find("LastScreen").guiTexture.color = lastScreenColor;
                	GameObject.Find("LastScreen").guiTexture.enabled = true;
                    // The click to leave the end screen counts only 3 seconds after it appears.
                    TimeToSkip = Time.time + 3;
                }
        }
    }

    public virtual void Update()
    {
        if (FinishedGame) {
            // Alpha rises by 0.008 per frame, so the fade depends on frame rate. Starting from 0,
            // it takes 63 frames to stop just above 0.5.
            if (GameObject.Find("LastScreen").guiTexture.color.a < 0.5f) {
                Color lastScreenColor = GameObject.Find("LastScreen").guiTexture.color;
                lastScreenColor.a += 0.008f;
                GameObject.Find("LastScreen").guiTexture.color = lastScreenColor;
            }
            if (Time.time >= TimeToSkip) {
                // Only the frame on which the left button is released counts. The flag is cleared
                // before MainMenu loads.
                if (Input.GetMouseButtonUp(0)) {
                    FinishedGame = false;
                    Application.LoadLevel("MainMenu");
                }
            }
        }
    }

    public virtual void OnMouseEnter()
    {
        if (!GameObject.Find("GamePlayMenu").guiTexture.enabled)
        {
            if (AudioEnter != null)
            {
                audio.clip = AudioEnter;
                audio.Play();
            }
            // Hover adds 0.2 to each channel, and exit sets them back to 0.5 rather than
            // subtracting, so a button at 0.5 shows 0.7 on hover and returns to 0.5.
            Color color = guiTexture.color;
            color.r += 0.2f;
            color.g += 0.2f;
            color.b += 0.2f;
            guiTexture.color = color;
        }
    }

    public virtual void OnMouseExit()
    {
        // Unlike the other handlers, this runs even while GamePlayMenu is shown.
        Color color = guiTexture.color;
        color.r = 0.5f;
        color.g = 0.5f;
        color.b = 0.5f;
        guiTexture.color = color;
    }
}
