/*
 * Fires cannon rounds while the left mouse button is held and the game is not stopped. Start reads
 * damage and capacity from PlayerScript's statics and shows "shot/capacity" in
 * "Cannon_RPG_Bullets". Each frame a Shoot coroutine is started, and Shoot itself enforces the
 * fire rate through TimeFire and the ammo cap through BulletsShootNum. A shot plays the animation
 * and sound, spawns the fire effect and a bullet carrying Damage, pushes the bullet forward and
 * briefly recoils the cannon.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class Cannon_Script : MonoBehaviour {
	public Transform FirePointer;
	public Transform Bullet;
	public Transform FireEffect;
	public int Damage;
	public int BulletsNumber;
	public int BulletsShootNum;
	public float FireRate;
	public AudioClip FireSound;
	private float TimeFire;
	private int SpeedOfBullet;
	private string Movement;
	
	public Cannon_Script() {
		this.FireRate = 0.8f;
		this.SpeedOfBullet = 8000;
		this.Movement = "stand";
	}
	
	public virtual void Start ()
	{
		this.Damage = PlayerScript.Cannon;
		this.BulletsNumber = PlayerScript.CannonBulletsNumber;
		GameObject.Find("Cannon_RPG_Bullets").guiText.text = this.BulletsShootNum + "/" + this.BulletsNumber;
	}
	
	public virtual void Update ()
	{
		if(!GamePlay.StopGame) {
			if(Input.GetMouseButton(0)) {
				// A new coroutine starts every held frame, so Shoot must be the one to reject
				// extra starts.
				this.StartCoroutine(this.Shoot());
			}
		}
	}
	
	public virtual IEnumerator Shoot ()
	{
		Transform newFire;
		Transform newBullet;
		Vector3 position;
		if(!(Time.time < this.TimeFire)) {
			if(this.BulletsShootNum < this.BulletsNumber) {
				// TimeFire is set before the yield, so coroutines started during the recoil wait
				// are refused. For example, a shot at t=2.0 blocks the next one until t=2.8.
				this.TimeFire = Time.time + this.FireRate;
				position = this.transform.position;
				// The recoil moves the cannon in world z, not along its own axis, and is undone
				// after 0.1 seconds.
				position.z -= 0.1f;
				this.transform.position = position;
				this.animation.Play("Take 001");
				this.audio.clip = this.FireSound;
				this.audio.Play();
				newFire = (Transform)(UnityEngine.Object.Instantiate(this.FireEffect, this.FirePointer.transform.position, Quaternion.identity));
				// This rotation turns the bullet's -forward onto the cannon's forward.
				newBullet = (Transform)(UnityEngine.Object.Instantiate(this.Bullet, this.FirePointer.transform.position, Quaternion.FromToRotation(-Vector3.forward, this.transform.forward)));
				((RPG_Cannon_Damage)newBullet.GetComponent(typeof(RPG_Cannon_Damage))).Damage = this.Damage;
				newBullet.rigidbody.AddForce(this.transform.forward * this.SpeedOfBullet);
				this.BulletsShootNum++;
				GameObject.Find("Cannon_RPG_Bullets").guiText.text = this.BulletsShootNum + "/" + this.BulletsNumber;
				yield return new WaitForSeconds(0.1f);
				position = this.transform.position;
				position.z += 0.1f;
				this.transform.position = position;
			}
		}
	}
}
