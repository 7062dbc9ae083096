/*
 * Runs the player's RPG: right click toggles a zoom scope and left click starts the Shoot
 * coroutine. Start reads Damage and the ammo limit from PlayerScript statics, and the
 * "Cannon_RPG_Bullets" text shows shots fired over that limit. Movement is both the animation clip
 * name and a lock: both clicks are ignored while it is "reload" or "shoot", and it returns to
 * "stand" only when no animation is playing. Shoot sets SwitchWeapons.WaitALittle on the parent to
 * block weapon changes until the shot finishes.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class RPG_Script : MonoBehaviour
{
	public Transform FirePointer;

	public Transform Bullet;

	public Transform FireEffect;

	public int Damage;

	public int BulletsNumber;

	public int BulletsShootNum;

	public AudioClip FireSound;

	private int SpeedOfBullet;

	private string Movement;

	public RPG_Script()
	{
		this.SpeedOfBullet = 8000;
		this.Movement = "stand";
	}

	public virtual void Start()
	{
		this.Damage = PlayerScript.RPG;
		this.BulletsNumber = PlayerScript.RPGBulletsNumber;
		GameObject.Find("Cannon_RPG_Bullets").guiText.text = this.BulletsShootNum + "/" + this.BulletsNumber;
	}

	public virtual void Update()
	{
		if (!GamePlay.StopGame)
		{
			if (!this.animation.isPlaying)
			{
				this.Movement = "stand";
			}
			if (Input.GetMouseButtonDown(1) && this.Movement != "reload" && this.Movement != "shoot")
			{
				// The scope is a full-screen texture. Opening it narrows the view from 60 to 20
				// degrees and lowers mouse sensitivity from 2/5 to 1/2; closing it restores those
				// values and the cursor.
				if (GameObject.Find("RPGScope").guiTexture.enabled)
				{
					GameObject.Find("RPGScope").guiTexture.enabled = false;
					base.transform.parent.parent.camera.fieldOfView = 60f;
					((MouseLook_limit_XY)base.transform.parent.parent.GetComponent(typeof(MouseLook_limit_XY))).sensitivityX = 2f;
					((MouseLook_limit_XY)base.transform.parent.parent.GetComponent(typeof(MouseLook_limit_XY))).sensitivityY = 5f;
					GameObject.Find("Cursor_Pointer").guiTexture.enabled = true;
				}
				else
				{
					Rect pixelInset = GameObject.Find("RPGScope").guiTexture.pixelInset;
					pixelInset.width = Screen.width;
					GameObject.Find("RPGScope").guiTexture.pixelInset = pixelInset;
					pixelInset = GameObject.Find("RPGScope").guiTexture.pixelInset;
					pixelInset.height = Screen.height;
					GameObject.Find("RPGScope").guiTexture.pixelInset = pixelInset;
					GameObject.Find("RPGScope").guiTexture.enabled = true;
					base.transform.parent.parent.camera.fieldOfView = 20f;
					((MouseLook_limit_XY)base.transform.parent.parent.GetComponent(typeof(MouseLook_limit_XY))).sensitivityX = 1f;
					((MouseLook_limit_XY)base.transform.parent.parent.GetComponent(typeof(MouseLook_limit_XY))).sensitivityY = 2f;
					GameObject.Find("Cursor_Pointer").guiTexture.enabled = false;
				}
			}
			if (Input.GetMouseButtonDown(0) && this.Movement != "reload" && this.Movement != "shoot")
			{
				this.StartCoroutine_Auto(this.Shoot());
			}
			// Playing Movement every frame keeps the shoot or reload clip running, which holds the
			// click lock until the clip ends.
			base.animation.Play(this.Movement);
		}
	}

	public virtual IEnumerator Shoot()
	{
		// Once BulletsShootNum reaches BulletsNumber, clicks do nothing; with a limit of 3, for
		// example, the fourth click fires nothing.
		if (this.BulletsShootNum < this.BulletsNumber)
		{
			this.Movement = "shoot";
			((SwitchWeapons)base.transform.parent.GetComponent(typeof(SwitchWeapons))).WaitALittle = true;
			this.audio.clip = this.FireSound;
			this.audio.Play();
			Transform newFire = (Transform)UnityEngine.Object.Instantiate(this.FireEffect, this.FirePointer.transform.position, Quaternion.identity);
			Transform newBullet = (Transform)UnityEngine.Object.Instantiate(this.Bullet, this.FirePointer.transform.position, Quaternion.FromToRotation(-Vector3.forward, base.transform.forward));
			((RPG_Cannon_Damage)newBullet.GetComponent(typeof(RPG_Cannon_Damage))).Damage = this.Damage;
			newBullet.rigidbody.AddForce(base.transform.forward * this.SpeedOfBullet);
			this.BulletsShootNum++;
			GameObject.Find("Cannon_RPG_Bullets").guiText.text = this.BulletsShootNum + "/" + this.BulletsNumber;
			// After a shot with ammo left, the coroutine waits 0.5 s, switches to "reload",
			// unlocks weapon switching and forces the scope closed. After the last shot it only
			// unlocks switching.
			if (this.BulletsShootNum < this.BulletsNumber)
			{
				yield return new WaitForSeconds(0.5f);
				this.Movement = "reload";
				((SwitchWeapons)base.transform.parent.GetComponent(typeof(SwitchWeapons))).WaitALittle = false;
				GameObject.Find("RPGScope").guiTexture.enabled = false;
				base.transform.parent.parent.camera.fieldOfView = 60f;
				((MouseLook_limit_XY)base.transform.parent.parent.GetComponent(typeof(MouseLook_limit_XY))).sensitivityX = 2f;
				((MouseLook_limit_XY)base.transform.parent.parent.GetComponent(typeof(MouseLook_limit_XY))).sensitivityY = 5f;
				GameObject.Find("Cursor_Pointer").guiTexture.enabled = true;
			}
			else
			{
				((SwitchWeapons)base.transform.parent.GetComponent(typeof(SwitchWeapons))).WaitALittle = false;
			}
		}
	}
}
