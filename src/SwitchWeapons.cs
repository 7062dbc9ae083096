/*
 * Switches among the four child weapons of this object by keys 1–4 or the scroll wheel.
 * SelectWeapon activates only the chosen child. ResetOptions then undoes state left by other
 * weapons: the scope, zoom, mouse sensitivity, ammo text, cursor and plane camera. Weapon scripts
 * set WaitALittle to block switching while they fire.
 */
using System;
using UnityEngine;

[Serializable]
public class SwitchWeapons : MonoBehaviour
{
	public bool WaitALittle;

	private int WeaponNumber;

	/// <summary>
	/// If the plane camera view was on, this turns the player camera back on and clears
	/// GamePlay.StopGame.
	/// </summary>
	public virtual void ResetOptions()
	{
		Screen.lockCursor = true;
		GameObject.Find("Cannon_RPG_Bullets").guiText.enabled = false;
		GameObject.Find("RPGScope").guiTexture.enabled = false;
		if (!PlayerScript.AirAttackStart)
		{
			GameObject.Find("Attack_Target").renderer.enabled = false;
		}
		base.transform.parent.camera.fieldOfView = 60f;
		((MouseLook_limit_XY)base.transform.parent.GetComponent(typeof(MouseLook_limit_XY))).sensitivityX = 2f;
		((MouseLook_limit_XY)base.transform.parent.GetComponent(typeof(MouseLook_limit_XY))).sensitivityY = 5f;
		if (!GameObject.Find("PlayerCamera").camera.enabled)
		{
			GameObject.Find("PlayerCamera").camera.enabled = true;
			GameObject.Find("Camera_Plane").camera.enabled = false;
			GamePlay.StopGame = false;
		}
		GameObject.Find("Cursor_Pointer").guiTexture.enabled = true;
	}

	public virtual void Update()
	{
		if (Input.GetAxis("Mouse ScrollWheel") != 0f)
		{
			if (!(Input.GetAxis("Mouse ScrollWheel") <= 0f))
			{
				this.WeaponNumber++;
			}
			if (!(Input.GetAxis("Mouse ScrollWheel") >= 0f))
			{
				this.WeaponNumber--;
			}
			// WeaponNumber wraps within 1–4: scrolling up from 4 gives 1, and scrolling down from
			// the initial 0 gives 4.
			if (this.WeaponNumber > 4)
			{
				this.WeaponNumber = 1;
			}
			else if (this.WeaponNumber < 1)
			{
				this.WeaponNumber = 4;
			}
		}
		// While the game is stopped, switching is still allowed when the plane camera is showing,
		// so the player can leave that view.
		if ((!this.WaitALittle && !GamePlay.StopGame) || (GamePlay.StopGame && GameObject.Find("Camera_Plane").camera.enabled))
		{
			if (Input.GetKeyDown("1") || (Input.GetAxis("Mouse ScrollWheel") != 0f && this.WeaponNumber == 1))
			{
				this.SelectWeapon(0);
				this.ResetOptions();
			}
			else if (Input.GetKeyDown("2") || (Input.GetAxis("Mouse ScrollWheel") != 0f && this.WeaponNumber == 2))
			{
				this.SelectWeapon(1);
				this.ResetOptions();
				// Child 1 is read as Cannon_Script and child 2 as RPG_Script, so the child order
				// must match keys 2 and 3.
				int cannonBullets = ((Cannon_Script)this.transform.GetChild(1).GetComponent(typeof(Cannon_Script))).BulletsNumber;
				int cannonShot = ((Cannon_Script)this.transform.GetChild(1).GetComponent(typeof(Cannon_Script))).BulletsShootNum;
				GameObject.Find("Cannon_RPG_Bullets").guiText.text = cannonShot + "/" + cannonBullets;
				GameObject.Find("Cannon_RPG_Bullets").guiText.enabled = true;
			}
			else if (Input.GetKeyDown("3") || (Input.GetAxis("Mouse ScrollWheel") != 0f && this.WeaponNumber == 3))
			{
				this.SelectWeapon(2);
				this.ResetOptions();
				int rpgBullets = ((RPG_Script)this.transform.GetChild(2).GetComponent(typeof(RPG_Script))).BulletsNumber;
				int rpgShot = ((RPG_Script)this.transform.GetChild(2).GetComponent(typeof(RPG_Script))).BulletsShootNum;
				GameObject.Find("Cannon_RPG_Bullets").guiText.text = rpgShot + "/" + rpgBullets;
				GameObject.Find("Cannon_RPG_Bullets").guiText.enabled = true;
				// The RPG is put into its stand clip only if it has shots left.
				if (rpgShot < rpgBullets)
				{
					this.transform.GetChild(2).animation.Play("stand");
				}
			}
			else if ((Input.GetKeyDown("4") && !PlayerScript.AirAttackStart) || (Input.GetAxis("Mouse ScrollWheel") != 0f && this.WeaponNumber == 4 && !PlayerScript.AirAttackStart))
			{
				// Weapon 4 is blocked while PlayerScript.AirAttackStart is set. Selecting it shows
				// the plane camera and Attack_Target and frees the cursor.
				this.SelectWeapon(3);
				this.ResetOptions();
				GameObject.Find("Camera_Plane").camera.enabled = true;
				GameObject.Find("PlayerCamera").camera.enabled = false;
				GameObject.Find("Cursor_Pointer").guiTexture.enabled = false;
				GameObject.Find("Attack_Target").renderer.enabled = true;
				Screen.lockCursor = false;
			}
		}
	}

	public virtual void SelectWeapon(int index)
	{
		for (int i = 0; i < base.transform.childCount; i++)
		{
			if (i == index)
			{
				this.transform.GetChild(i).gameObject.SetActive(true);
			}
			else
			{
				this.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}
}
