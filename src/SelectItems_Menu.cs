/*
 * Runs the menu scene, where the player's gun shoots at targets carrying Tank_menu. Start
 * stretches the BlackScreen, About and Controls textures to full screen, resets the shared statics
 * and starts the music. Tank_menu sets Shooted, Stop and StartShowHide on a hit. Update reacts by
 * fading in the black screen and loading Levels_Upgrade, or by fading the Controls or About panel
 * in or out. It also handles firing and the gun's animation.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class SelectItems_Menu : MonoBehaviour
{
	/// <summary>
	/// Shooted and Stop are set by Tank_menu on a hit. Either one blocks new shots until Update
	/// clears it.
	/// </summary>
	[System.NonSerialized]
	public static bool Shooted;
	[System.NonSerialized]
	public static bool Stop;
	
	public Transform FirePointer;
	public Transform Bullet;
	public Transform FireEffect;
	
	public AudioClip FireSound;
	
	private int Damage = 100;
	private int SpeedOfBullet = 8000;
	/// <summary>
	/// Holds "Show", "Hide" or empty, and tells Update which way to fade the open panel.
	/// </summary>
	[System.NonSerialized]
	static public string StartShowHide = string.Empty;
	/// <summary>
	/// Name of the animation clip to keep playing. The values "shoot" and "reload" also block
	/// firing.
	/// </summary>
	private string Movement = "stand";
	
	
	void Start() 
	{
		//BlackScreen
		Rect rectAA = GameObject.Find("BlackScreen").guiTexture.pixelInset;
		
		rectAA.width = Screen.width;
		GameObject.Find("BlackScreen").guiTexture.pixelInset = rectAA;
		
		Rect rectAAA = GameObject.Find("BlackScreen").guiTexture.pixelInset;
		rectAAA.height = Screen.height;
		GameObject.Find("BlackScreen").guiTexture.pixelInset = rectAAA;

		//About
		Rect rectBB = GameObject.Find("About").guiTexture.pixelInset;
		
		rectBB.width = Screen.width;
		GameObject.Find("About").guiTexture.pixelInset = rectBB;
		
		Rect rectBBB = GameObject.Find("About").guiTexture.pixelInset;
		rectBBB.height = Screen.height;
		GameObject.Find("About").guiTexture.pixelInset = rectBBB;

		//Controls
		Rect rectCC = GameObject.Find("Controls").guiTexture.pixelInset;
		
		rectCC.width = Screen.width;
		GameObject.Find("Controls").guiTexture.pixelInset = rectCC;
		
		Rect rectCCC = GameObject.Find("Controls").guiTexture.pixelInset;
		rectCCC.height = Screen.height;
		GameObject.Find("Controls").guiTexture.pixelInset = rectCCC;

		// Static fields keep their values across scene loads, so they are cleared here and again
		// before Levels_Upgrade is loaded.
		Shooted = false;
		Stop = false;
		StartShowHide = string.Empty;
		
		Screen.lockCursor = true;		
		Screen.showCursor = false;		
		GameObject.Find("Music_Level").audio.Play();
	}
	
	void  Update() 
	{
		//MouseCursor
		if(GameObject.Find("MouseCursor").guiTexture.enabled)
		{
			Rect rect = GameObject.Find("MouseCursor").guiTexture.pixelInset;
			// Offsets the cursor texture 8 pixels right and 2 pixels up from the mouse position.
			rect.x = Input.mousePosition.x + 8;
			GameObject.Find("MouseCursor").guiTexture.pixelInset = rect;
			
			Rect rect_a = GameObject.Find("MouseCursor").guiTexture.pixelInset;
			rect_a.y = Input.mousePosition.y + 2;
			GameObject.Find("MouseCursor").guiTexture.pixelInset = rect_a;
		}
		
		// The branches are exclusive and checked in this order, so the black screen fade takes
		// precedence over an open panel.
		if(GameObject.Find("BlackScreen").guiTexture.enabled)
		{
			// Alpha rises 0.005 per frame from the 0 set by Tank_menu, so reaching 0.5 takes 100
			// frames. Over those frames the music volume drops 0.01 each frame, from 1 to 0.
			if(GameObject.Find("BlackScreen").guiTexture.color.a < 0.5f)
			{
				Color col = GameObject.Find("BlackScreen").guiTexture.color;
				col.a += 0.005f;
				GameObject.Find("BlackScreen").guiTexture.color = col;
				
				if(GameObject.Find("Music_Level").audio.volume > 0)
					GameObject.Find("Music_Level").audio.volume = GameObject.Find("Music_Level").audio.volume - 0.01f;
			}
			else
			{
				GameObject.Find("Music_Level").audio.volume = 1;
				GameObject.Find("Music_Level").audio.Stop();
				Screen.lockCursor = false;
				Application.LoadLevel("Levels_Upgrade");
				Shooted = false;
				Stop = false;
				StartShowHide = string.Empty;
			}
		}
		else if(GameObject.Find("Controls").guiTexture.enabled)
		{
			if(StartShowHide == "Show")
			{
				if(GameObject.Find("Controls").guiTexture.color.a < 0.5f)
				{
					Color col = GameObject.Find("Controls").guiTexture.color;
					// Panels fade at 0.02 per frame, so going from 0 to 0.5 takes 25 frames.
					col.a += 0.02f;
					GameObject.Find("Controls").guiTexture.color = col;

					Color col2 = GameObject.Find("OK_Control_Btn").guiTexture.color;
					col2.a += 0.02f;
					GameObject.Find("OK_Control_Btn").guiTexture.color = col2;
				}
				else
				{
					StartShowHide = string.Empty;
					
					// Once the panel is fully shown, the gun plays its reload clip. The three menu
					// targets return to the positions saved in Tank_menu.Position, undoing the 30
					// unit drop from a hit.
					Movement = "reload";
					
					GameObject.Find("About_Game").transform.position = ((Tank_menu)GameObject.Find("About_Game").GetComponent(typeof(Tank_menu))).Position;
					GameObject.Find("Controls_Game").transform.position = ((Tank_menu)GameObject.Find("Controls_Game").GetComponent(typeof(Tank_menu))).Position;
					GameObject.Find("Start_Game").transform.position = ((Tank_menu)GameObject.Find("Start_Game").GetComponent(typeof(Tank_menu))).Position;
				}
			}
			else if(StartShowHide == "Hide")
			{
				if(GameObject.Find("Controls").guiTexture.color.a > 0)
				{
					Color col = GameObject.Find("Controls").guiTexture.color;
					col.a -= 0.02f;
					GameObject.Find("Controls").guiTexture.color = col;

					Color col2 = GameObject.Find("OK_Control_Btn").guiTexture.color;
					col2.a -= 0.02f;
					GameObject.Find("OK_Control_Btn").guiTexture.color = col2;
				}
				else
				{
					// Shooted and Stop are cleared only after the panel is fully hidden, so
					// shooting resumes once it is gone.
					GameObject.Find("Controls").guiTexture.enabled = false;
					GameObject.Find("OK_Control_Btn").guiTexture.enabled = false;
					Shooted = false;
					Stop = false;
					StartShowHide = string.Empty;
				}
			}
		}
		else if(GameObject.Find("About").guiTexture.enabled)
		{
			if(StartShowHide == "Show")
			{
				if(GameObject.Find("About").guiTexture.color.a < 0.5f)
				{
					Color col = GameObject.Find("About").guiTexture.color;
					col.a += 0.02f;
					GameObject.Find("About").guiTexture.color = col;
					
					Color col2 = GameObject.Find("OK_About_Btn").guiTexture.color;
					col2.a += 0.02f;
					GameObject.Find("OK_About_Btn").guiTexture.color = col2;
				}
				else
				{
					StartShowHide = string.Empty;
					
					Movement = "reload";
					
					GameObject.Find("About_Game").transform.position = ((Tank_menu)GameObject.Find("About_Game").GetComponent(typeof(Tank_menu))).Position;
					GameObject.Find("Controls_Game").transform.position = ((Tank_menu)GameObject.Find("Controls_Game").GetComponent(typeof(Tank_menu))).Position;
					GameObject.Find("Start_Game").transform.position = ((Tank_menu)GameObject.Find("Start_Game").GetComponent(typeof(Tank_menu))).Position;
				}
			}
			else if(StartShowHide == "Hide")
			{
				if(GameObject.Find("About").guiTexture.color.a > 0)
				{
					Color col = GameObject.Find("About").guiTexture.color;
					col.a -= 0.02f;
					GameObject.Find("About").guiTexture.color = col;
					
					Color col2 = GameObject.Find("OK_About_Btn").guiTexture.color;
					col2.a -= 0.02f;
					GameObject.Find("OK_About_Btn").guiTexture.color = col2;
				}
				else
				{
					GameObject.Find("About").guiTexture.enabled = false;
					GameObject.Find("OK_About_Btn").guiTexture.enabled = false;
					Shooted = false;
					Stop = false;
					StartShowHide = string.Empty;
				}
			}
		}
		
		// When any clip ends, Movement returns to stand, and this is what lifts the reload lock.
		if(!animation.isPlaying)
			Movement = "stand";
	
		if(!Stop)
		{
			if(!Shooted)
			{
				// A click fires only when nothing is open or fading and the gun is neither
				// shooting nor reloading.
				if (Input.GetMouseButtonDown(0) && (Movement != "reload" && Movement != "shoot"))
					StartCoroutine(Shoot());
			}
		}
		
		if(!animation.IsPlaying(Movement))
			animation.Play(Movement);
	}

	IEnumerator Shoot() 
	{
		Movement = "shoot";

		audio.clip = FireSound;
		audio.Play();
		
		Transform newFire = (Transform)Instantiate(FireEffect, FirePointer.transform.position, Quaternion.identity);
		// The rotation turns the prefab's back axis onto the gun's forward axis. The bullet
		// carries Damage 100 and gets a push of 8000 along forward.
		Transform newBullet = (Transform)Instantiate(Bullet, FirePointer.transform.position, Quaternion.FromToRotation(-Vector3.forward, this.transform.forward));
		((RPG_Cannon_Damage)newBullet.GetComponent(typeof(RPG_Cannon_Damage))).Damage = Damage;
		newBullet.rigidbody.AddForce(this.transform.forward*SpeedOfBullet);
		
		yield return new WaitForSeconds (0.5f);
		
		// If a target was hit during the half second, Shooted is already true and the reload clip
		// is skipped here.
		if(!Shooted)
			Movement = "reload";
	}
}
