/*
 * Gives a GUI texture button feedback through Unity's mouse callbacks. Entering sets its RGB to
 * 0.7 and plays Mouse_Enter, and leaving sets it to 0.5. Pressing swaps in the MouseDown texture
 * and plays Mouse_Down, and releasing restores MouseUp. Releasing either OK button also sets
 * SelectItems_Menu.StartShowHide to Hide, locks the cursor and hides the MouseCursor object's
 * texture.
 */
using UnityEngine;

[System.Serializable]

public class MainMenu_Buttons : MonoBehaviour
{
    
    public Texture2D MouseDown;
    public Texture2D MouseUp;
    
    public AudioClip Mouse_Down;
    public AudioClip Mouse_Enter;
	/// <summary>
	/// Runs for every button using this script; the texture reset is skipped when MouseUp is
	/// unassigned, as the pressed texture is when MouseDown is.
	/// </summary>
	public void OnMouseUp()
	{
		if(transform.name == "OK_Control_Btn" || transform.name == "OK_About_Btn")
		{
			SelectItems_Menu.StartShowHide = "Hide";
			Screen.lockCursor=true;
			GameObject.Find("MouseCursor").guiTexture.enabled = false;
		}
		
		if(MouseUp != null)
			guiTexture.texture = MouseUp;
	}

	public void OnMouseDown()
	{
		if(MouseDown != null)
			guiTexture.texture = MouseDown;
		// Both sounds share one AudioSource, so a press replaces and restarts any hover clip still
		// playing.
		audio.clip = Mouse_Down;
		audio.Play();
	}

	public void OnMouseEnter()
	{
		var redColor = guiTexture.color;
		redColor.r = 0.7f;
		guiTexture.color = redColor;
		var greenColor = guiTexture.color;
		greenColor.g = 0.7f;
		guiTexture.color = greenColor;
		var blueColor = guiTexture.color;
		blueColor.b = 0.7f;
		guiTexture.color = blueColor;
		audio.clip = Mouse_Enter;
		audio.Play();
	}
	
	public void OnMouseExit()
	{
		var redColor = guiTexture.color;
		redColor.r = 0.5f;
		guiTexture.color = redColor;
		var greenColor = guiTexture.color;
		greenColor.g = 0.5f;
		guiTexture.color = greenColor;
		var blueColor = guiTexture.color;
		blueColor.b = 0.5f;
		guiTexture.color = blueColor;
	}
}
