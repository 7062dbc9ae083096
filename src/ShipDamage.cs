/*
 * Decides what a projectile does on impact. Enemy targets take GetDamage only when ShooterTag is
 * not an enemy tag, so enemy fire does not hurt enemies. The player gets GetBulletDamage, sent to
 * its PlayerCamera/Weapons child, and anything else except "bullets" gets an explosion. Every
 * branch except a "bullets" hit destroys the projectile.
 */
using System;
using UnityEngine;

[Serializable]
public class ShipDamage : MonoBehaviour
{
	public int Damage;

	public Transform Explosion;

	public string ShooterTag;

	public ShipDamage()
	{
		this.ShooterTag = string.Empty;
	}

	public virtual void Start()
	{
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.tag == "enemy" || collision.collider.tag == "enemy_car" || collision.collider.tag == "enemy_soilder")
		{
			if (this.ShooterTag != "enemy" && this.ShooterTag != "enemy_car" && this.ShooterTag != "enemy_soilder")
			{
				collision.collider.gameObject.SendMessage("GetDamage", this.Damage);
			}
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else if (collision.collider.tag == "Player")
		{
			// Only shots with Damage above 5 show an explosion on the player: 5 gives none, 6
			// gives one.
			if (this.Damage > 5)
			{
				Transform explosion = (Transform)UnityEngine.Object.Instantiate(this.Explosion, base.transform.position, Quaternion.FromToRotation(Vector3.up, Vector3.up));
			}
			collision.collider.transform.Find("PlayerCamera").transform.Find("Weapons").gameObject.SendMessage("GetBulletDamage", this.Damage);
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else if (collision.collider.tag != "bullets")
		{
			Transform explosion = (Transform)UnityEngine.Object.Instantiate(this.Explosion, base.transform.position, Quaternion.FromToRotation(Vector3.up, Vector3.up));
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	/// <summary>
	/// Any trigger contact, whatever its tag, explodes and removes the projectile.
	/// </summary>
	public virtual void OnTriggerEnter(Collider collision)
	{
		Transform explosion = (Transform)UnityEngine.Object.Instantiate(this.Explosion, base.transform.position, Quaternion.FromToRotation(Vector3.up, Vector3.up));
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
