/*
 * Runs the stage-select buttons. Hovering an enabled button loads its preview image from Resources
 * and shows star icons for its PlayerScript.LevelStars entry. Releasing it stretches
 * Loading_Screen over the screen, starts it transparent, and sets StartLoading, so Update fades it
 * in and then loads "Stage_" + LevelNum. Disabled buttons still swap textures and play the press
 * sound, but do nothing else.
 */
using UnityEngine;

[System.Serializable]
public class Stages_Buttons: MonoBehaviour {

    public Texture2D MouseDown;
    public Texture2D MouseUp;
    public AudioClip AudioEnter;
    public AudioClip AudioDown;
    public bool Enabled;
    public bool StartLoading;
    public int LevelNum;

    public virtual void Start()
    {
        StartLoading = false;
        int star;
        // Shows level 1's stars by default. A star count of 2 enables Level_star_1 and
        // Level_star_2.
        for (star = 1; star <= (int) PlayerScript.LevelStars[1]; star++)
            GameObject.Find("Level_star_" + star).guiTexture.enabled = true;
    }

    public virtual void OnMouseDown()
    {
        if (AudioDown != null)
        {
            audio.clip = AudioDown;
            audio.Play();
        }
        guiTexture.texture = MouseDown;
    }

    public virtual void OnMouseUp()
    {
        guiTexture.texture = MouseUp;
        if (Enabled)
        {
            // Rect is a struct, so width and height are each written back to pixelInset to cover
            // the whole screen.
            Rect inset = GameObject.Find("Loading_Screen").guiTexture.pixelInset;
            inset.width = Screen.width;
            GameObject.Find("Loading_Screen").guiTexture.pixelInset = inset;
            inset = GameObject.Find("Loading_Screen").guiTexture.pixelInset;
            inset.height = Screen.height;
            GameObject.Find("Loading_Screen").guiTexture.pixelInset = inset;
            Color color = GameObject.Find("Loading_Screen").guiTexture.color;
            // Alpha is set to 0 before enabling, so the overlay appears fully transparent.
            color.a = 0;
            GameObject.Find("Loading_Screen").guiTexture.color = color;
            GameObject.Find("Loading_Screen").guiTexture.enabled = true;
            StartLoading = true;
        }
    }

    public virtual void Update()
    {
        if (StartLoading)
        {
            // Alpha rises by 0.025 per frame, reaching 0.5 after about 20 frames. The next frame
            // loads the stage.
            if (GameObject.Find("Loading_Screen").guiTexture.color.a < 0.5f)
            {
                Color color = GameObject.Find("Loading_Screen").guiTexture.color;
                color.a += 0.025f;
                GameObject.Find("Loading_Screen").guiTexture.color = color;
            }
            else
            Application.LoadLevel("Stage_" + LevelNum);
        }
    }

    public virtual void OnMouseEnter()
    {
        if (Enabled)
        {
            // All three stars are hidden first, so a level with fewer stars doesn't keep the
            // previous hover's icons.
            GameObject.Find("Level_star_1").guiTexture.enabled = false;
            GameObject.Find("Level_star_2").guiTexture.enabled = false;
            GameObject.Find("Level_star_3").guiTexture.enabled = false;
            if (AudioEnter != null)
            {
                audio.clip = AudioEnter;
                audio.Play();
            }
            // Loads the preview by path, e.g. LevelNum 4 loads "Stages_Images/Image_4".
            GameObject.Find("StagesImage").guiTexture.texture = (Texture2D) Resources.Load("Stages_Images/Image_" + LevelNum, typeof(Texture2D));
            int star;
            for (star = 1; star <= (int) PlayerScript.LevelStars[LevelNum]; star++)
                GameObject.Find("Level_star_" + star).guiTexture.enabled = true;
            Color color = guiTexture.color;
            color.r += 0.2f;
            color.g += 0.2f;
            color.b += 0.2f;
            guiTexture.color = color;
        }
    }

    public virtual void OnMouseExit()
    {
        // Resets only when enabled, matching OnMouseEnter, which brightens only enabled buttons.
        if (Enabled)
        {
            Color color = guiTexture.color;
            color.r = 0.5f;
            color.g = 0.5f;
            color.b = 0.5f;
            guiTexture.color = color;
        }
    }

}
