/*
 * Fires the player's automatic gun while the left mouse button is held, unless GamePlay.StopGame
 * is set. Pressing the button plays a start sound and sets TimeFire 0.2 s ahead. Update then calls
 * Shoot each frame the button is held. Shoot fires only once Time.time reaches TimeFire, then
 * pushes TimeFire FireRate ahead. Each shot spawns a visible bullet and also casts a ray that
 * applies the damage directly.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class MiniGun_Script : MonoBehaviour
{
	public Transform FirePointer;

	public Transform Spark;

	public Transform Bullet;

	public Transform FireEffect;

	public Transform SmokeEffect;

	public AudioClip StartFireSound;

	public AudioClip FireSound;

	public AudioClip EndFireSound;

	public float FireRate;

	private int SpeedOfBullet;

	private float TimeFire;

	private string Movement;

	public MiniGun_Script()
	{
		this.FireRate = 0.3f;
		this.SpeedOfBullet = 15000;
		this.Movement = "stand";
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (!GamePlay.StopGame)
		{
			this.Movement = "stand";
			if (Input.GetMouseButtonDown(0))
			{
				this.Movement = "shoot";
				this.audio.clip = this.StartFireSound;
				this.audio.Play();
				// Spin-up delay: pressing at t = 1.0 gives the first shot at 1.2, and with
				// FireRate 0.3 the next one comes at 1.5.
				this.TimeFire = Time.time + 0.2f;
			}
			if (Input.GetMouseButton(0) && !(Time.time < this.TimeFire))
			{
				this.Shoot();
			}
			if (Input.GetMouseButtonUp(0))
			{
				this.Movement = "shoot";
				this.audio.clip = this.EndFireSound;
				this.audio.Play();
				// Releasing puts the gun back at x = 0, z = 21, undoing the jitter Shoot applies
				// on each shot.
				Vector3 localPosition = base.transform.localPosition;
				localPosition.x = 0f;
				base.transform.localPosition = localPosition;
				localPosition = base.transform.localPosition;
				localPosition.z = 21f;
				base.transform.localPosition = localPosition;
			}
			// Movement falls back to "stand" every frame, and the crossfade only starts once the
			// current clip has ended.
			if (!base.transform.animation.isPlaying)
			{
				this.animation.CrossFade(this.Movement);
			}
		}
	}

	public virtual void Shoot()
	{
		if (!(Time.time < this.TimeFire))
		{
			// A random local x in 0–0.2 and z in 21–21.2 give the gun a small shake on each shot.
			float offsetX = UnityEngine.Random.Range(0f, 0.2f);
			Vector3 localPosition = base.transform.localPosition;
			localPosition.x = offsetX;
			base.transform.localPosition = localPosition;
			float offsetZ = UnityEngine.Random.Range(21f, 21.2f);
			localPosition = base.transform.localPosition;
			localPosition.z = offsetZ;
			base.transform.localPosition = localPosition;
			this.Movement = "shoot";
			this.audio.clip = this.FireSound;
			this.audio.Play();
			this.TimeFire = Time.time + this.FireRate;
			Transform newFire = (Transform)UnityEngine.Object.Instantiate(this.FireEffect, this.FirePointer.transform.position, Quaternion.identity);
			Transform newBullet = (Transform)UnityEngine.Object.Instantiate(this.Bullet, this.FirePointer.transform.position, Quaternion.FromToRotation(Vector3.up, base.transform.forward));
			((BulletDamage)newBullet.GetComponent(typeof(BulletDamage))).ShooterTag = "Player";
			((BulletDamage)newBullet.GetComponent(typeof(BulletDamage))).Damage = PlayerScript.MiniGun;
			newBullet.rigidbody.AddForce(base.transform.forward * this.SpeedOfBullet);
			Vector3 direction = this.FirePointer.TransformDirection(new Vector3(0f, 0f, 1f));
			RaycastHit hit = default(RaycastHit);
			// The 5000-unit ray is what deals damage to boxes and enemies here, through their
			// GetDamage message. Sparks appear only on "enemy" and "enemy_car" hits, and smoke
			// only on the object named Terrain.
			if (Physics.Raycast(this.FirePointer.position, direction, out hit, 5000f))
			{
				if (hit.collider.tag == "star" || hit.collider.tag == "aid")
				{
					hit.collider.gameObject.SendMessage("GetDamage", PlayerScript.MiniGun);
				}
				else if (hit.collider.tag == "enemy" || hit.collider.tag == "enemy_car" || hit.collider.tag == "enemy_soilder")
				{
					hit.collider.gameObject.SendMessage("GetDamage", PlayerScript.MiniGun);
					if (hit.collider.tag == "enemy" || hit.collider.tag == "enemy_car")
					{
						Transform spark = (Transform)UnityEngine.Object.Instantiate(this.Spark, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
					}
				}
				else if (hit.collider.name == "Terrain")
				{
					Transform smoke = (Transform)UnityEngine.Object.Instantiate(this.SmokeEffect, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
				}
			}
		}
	}
}
