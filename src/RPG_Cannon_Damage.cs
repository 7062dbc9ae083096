/*
 * Handles an RPG or cannon projectile hitting something, by collision or by trigger, with both
 * paths doing the same work. Star and aid boxes first get GetDamage with Damage. Then any hit not
 * tagged "bullets" spawns the Explosion, passes Damage to its Explosion_Effect as explosionDamage,
 * and destroys the projectile.
 */
using System;
using UnityEngine;

[Serializable]
public class RPG_Cannon_Damage : MonoBehaviour
{
	public int Damage;

	public Transform Explosion;

	public Transform Water;

	public virtual void Start()
	{
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.tag == "star" || collision.collider.tag == "aid")
		{
			collision.collider.gameObject.SendMessage("GetDamage", this.Damage);
			UnityEngine.Object.Destroy(base.gameObject);
		}
		// Box hits also reach this branch, so they explode as well; only "bullets" hits leave the
		// projectile intact.
		if (!(collision.collider.tag == "bullets"))
		{
			Transform explosion = (Transform)UnityEngine.Object.Instantiate(this.Explosion, base.transform.position, Quaternion.identity);
			((Explosion_Effect)explosion.GetComponent(typeof(Explosion_Effect))).explosionDamage = this.Damage;
			UnityEngine.Object.Destroy(base.gameObject);
			// Hitting the object named Sea adds the Water prefab on top of the explosion.
			if (collision.collider.name == "Sea")
			{
				Transform water = (Transform)UnityEngine.Object.Instantiate(this.Water, base.transform.position, Quaternion.identity);
			}
		}
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		if (collision.collider.tag == "star" || collision.collider.tag == "aid")
		{
			collision.collider.gameObject.SendMessage("GetDamage", this.Damage);
			UnityEngine.Object.Destroy(base.gameObject);
		}
		if (!(collision.collider.tag == "bullets"))
		{
			Transform explosion = (Transform)UnityEngine.Object.Instantiate(this.Explosion, base.transform.position, Quaternion.identity);
			((Explosion_Effect)explosion.GetComponent(typeof(Explosion_Effect))).explosionDamage = this.Damage;
			UnityEngine.Object.Destroy(base.gameObject);
			if (collision.collider.name == "Sea")
			{
				Transform water = (Transform)UnityEngine.Object.Instantiate(this.Water, base.transform.position, Quaternion.identity);
			}
		}
	}
}
