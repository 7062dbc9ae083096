/*
 * Handles the upgrade-menu buttons: pressed and released textures, hover highlight and sounds,
 * plus release actions chosen by name. Save_Btn and Open_Upgrade_Btn set WindowName and StartMove.
 * Update then slides the "Windows" object 0.025 per frame between x = 0 (main window) and x = -1
 * (upgrade panel), snapping to the target and clearing StartMove. Save_Btn also calls SaveData on
 * GUI_Upgrade's Save_Load_Game. Open_Upgrade_Btn calls LoadData and then
 * Upgrades_Manager.LoadValues, in that order.
 */
using UnityEngine;

[System.Serializable]
public class Buttons_Menu_Upgrade: MonoBehaviour {

    public Texture2D MouseDown;
    public Texture2D MouseUp;
    public AudioClip AudioEnter;
    public AudioClip AudioDown;
    /// <summary>
    /// True while a slide is running. WindowName picks its direction.
    /// </summary>
    private bool StartMove;
    private string WindowName;

    public Buttons_Menu_Upgrade()
    {
        WindowName = "";
    }

    public virtual void OnMouseDown()
    {
        guiTexture.texture = MouseDown;
    }

    public virtual void Update()
    {
        if (StartMove)
        {
            if (WindowName == "MainWindow")
            {
                // Moving right from -1 takes 40 steps of 0.025. Because float steps may not land
                // exactly on 0, the second check snaps x to 0 once reached or passed and ends the
                // slide.
                if (GameObject.Find("Windows").transform.position.x <= 0)
                {
                    Vector3 position = GameObject.Find("Windows").transform.position;
                    position.x += 0.025f;
                    GameObject.Find("Windows").transform.position = position;
                }
                if (GameObject.Find("Windows").transform.position.x >= 0)
                {
                    StartMove = false;
                    Vector3 position = GameObject.Find("Windows").transform.position;
                    position.x = 0;
                    GameObject.Find("Windows").transform.position = position;
                }
            }
            else
                if (WindowName == "Upgrade")
            {
                // Mirror of the branch above: moves left until x reaches -1, then snaps it to
                // exactly -1.
                if (GameObject.Find("Windows").transform.position.x >= -1f)
                {
                    Vector3 position = GameObject.Find("Windows").transform.position;
                    position.x -= 0.025f;
                    GameObject.Find("Windows").transform.position = position;
                }
                if (GameObject.Find("Windows").transform.position.x <= -1f)
                {
                    StartMove = false;
                    Vector3 position = GameObject.Find("Windows").transform.position;
                    position.x = -1f;
                    GameObject.Find("Windows").transform.position = position;
                }
            }
        }
    }

    public virtual void OnMouseUp()
    {
        guiTexture.texture = MouseUp;
        if (AudioDown != null)
        {
            audio.clip = AudioDown;
            audio.Play();
        }
        // The release sound and texture swap happen for every button. Only these names trigger an
        // action.
        if (transform.name == "Save_Btn")
        {
            WindowName = "MainWindow";
            StartMove = true;
            ((Save_Load_Game) GameObject.Find("GUI_Upgrade").GetComponent(typeof(Save_Load_Game))).SaveData();
        }
        else
            if (transform.name == "Open_Upgrade_Btn")
        {
            // Saved data is loaded before Upgrades_Manager reads its values, so the panel shows
            // what was saved.
            WindowName = "Upgrade";
            StartMove = true;
            ((Save_Load_Game) GameObject.Find("GUI_Upgrade").GetComponent(typeof(Save_Load_Game))).LoadData();
            ((Upgrades_Manager) GameObject.Find("GUI_Upgrade").GetComponent(typeof(Upgrades_Manager))).LoadValues();
        }
        else
            if (transform.name == "Back_MainMenu_Btn")
            Application.LoadLevel("MainMenu");
    }

    public virtual void OnMouseEnter()
    {
        if (AudioEnter != null)
        {
            audio.clip = AudioEnter;
            audio.Play();
        }
        // Same hover highlight as the gameplay buttons: +0.2 per channel, reset to 0.5 on exit.
        Color color = guiTexture.color;
        color.r += 0.2f;
        color.g += 0.2f;
        color.b += 0.2f;
        guiTexture.color = color;
    }

    public virtual void OnMouseExit()
    {
        Color color = guiTexture.color;
        color.r = 0.5f;
        color.g = 0.5f;
        color.b = 0.5f;
        guiTexture.color = color;
    }
}
