/*
 * Makes a menu object a shootable target. GetDamage spawns an explosion, drops the object 30 units
 * and sets SelectItems_Menu.Shooted and Stop to block further shots. The object's name decides the
 * outcome: Exit_Game quits after 2 seconds and Start_Game enables the black screen after 1.5
 * seconds. Controls_Game or About_Game show the mouse cursor and enable their panel and OK button
 * at zero alpha, for SelectItems_Menu to fade in.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Tank_menu : MonoBehaviour
{
	public Transform Explosion;
	/// <summary>
	/// Starting position, read by SelectItems_Menu to put the object back after a hit.
	/// </summary>
	public Vector3 Position;
	
	void Start() 
	{
		Position = transform.position;
	}
	
	IEnumerator GetDamage (int damage) 
	{			
		Transform newExplosion = (Transform)Instantiate(Explosion, transform.position, Quaternion.identity);
		transform.position = new Vector3(transform.position.x,(transform.position.y-30),transform.position.z);
		SelectItems_Menu.Shooted = true;
		SelectItems_Menu.Stop = true;
		
		if(transform.name == "Exit_Game")
		{
			yield return new WaitForSeconds (2);
			Application.Quit();
		}
		else if(transform.name == "Start_Game" && GameObject.Find("BlackScreen").guiTexture.enabled == false)
		{
			yield return new WaitForSeconds (1.5f);
			GameObject.Find("BlackScreen").guiTexture.enabled = true;
			
			Color col = GameObject.Find("BlackScreen").guiTexture.color;
			col.a = 0;
			GameObject.Find("BlackScreen").guiTexture.color = col;
		}
		else if(transform.name == "Controls_Game" && GameObject.Find("Controls").guiTexture.enabled == false)
		{
			// Each panel opens only if it is not already enabled, so a repeat hit leaves a running
			// fade alone.
			Screen.lockCursor = false;
			GameObject.Find("MouseCursor").guiTexture.enabled = true;
			GameObject.Find("Controls").guiTexture.enabled = true;
			Color col = GameObject.Find("Controls").guiTexture.color;
			col.a = 0;
			GameObject.Find("Controls").guiTexture.color = col;
			
			GameObject.Find("OK_Control_Btn").guiTexture.enabled = true;
			Color col2 = GameObject.Find("OK_Control_Btn").guiTexture.color;
			col2.a = 0;
			GameObject.Find("OK_Control_Btn").guiTexture.color = col2;
		}
		else if(transform.name == "About_Game" && GameObject.Find("About").guiTexture.enabled == false)
		{
			Screen.lockCursor = false;
			GameObject.Find("MouseCursor").guiTexture.enabled = true;
			GameObject.Find("About").guiTexture.enabled = true;
			Color col = GameObject.Find("About").guiTexture.color;
			col.a = 0;
			GameObject.Find("About").guiTexture.color = col;
			
			GameObject.Find("OK_About_Btn").guiTexture.enabled = true;
			Color col2 = GameObject.Find("OK_About_Btn").guiTexture.color;
			col2.a = 0;
			GameObject.Find("OK_About_Btn").guiTexture.color = col2;
		}
		
		// Set for every target, after any wait, but SelectItems_Menu reads it only while the
		// Controls or About panel is enabled.
		SelectItems_Menu.StartShowHide = "Show";
	}
}
