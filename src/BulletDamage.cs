/*
 * Resolves a projectile hit by the tag of the collider it struck. Enemy tags receive a GetDamage
 * message unless the shooter is itself enemy-tagged. The player gets GetBulletDamage on its
 * "PlayerCamera/Weapons" child, and anything else spawns Explosion.
 */
using UnityEngine;

public class BulletDamage : MonoBehaviour {
	
	public int Damage;
	public Transform Explosion;
	public string ShooterTag;
	public BulletDamage() {
		this.ShooterTag = string.Empty;
	}
	
	public virtual void Start ()
	{
	}
	
	public virtual void OnCollisionEnter (Collision collision)
	{
		Transform newExplosion;
		if(collision.collider.tag == "enemy" || collision.collider.tag == "enemy_car" || collision.collider.tag == "enemy_soilder") {
			// Enemy fire never damages enemies, but the projectile is still destroyed below.
			if(this.ShooterTag != "enemy" && this.ShooterTag != "enemy_car" && this.ShooterTag != "enemy_soilder") {
				collision.collider.gameObject.SendMessage("GetDamage", this.Damage);
			}
			UnityEngine.Object.Destroy(this.gameObject);
		}
		else {
			if(collision.collider.tag == "Player") {
				// Against the player, an explosion appears only for damage above 5. The damage
				// message is sent either way.
				if(this.Damage > 5) {
					newExplosion = (Transform)(UnityEngine.Object.Instantiate(this.Explosion, this.transform.position, Quaternion.FromToRotation(Vector3.up, Vector3.up)));
				}
				collision.collider.transform.Find("PlayerCamera").transform.Find("Weapons").gameObject.SendMessage("GetBulletDamage", this.Damage);
				UnityEngine.Object.Destroy(this.gameObject);
			}
			else {
				// On hitting another "bullets" object nothing happens at all, and this projectile
				// survives.
				if(collision.collider.tag != "bullets") {
					newExplosion = (Transform)(UnityEngine.Object.Instantiate(this.Explosion, this.transform.position, Quaternion.FromToRotation(Vector3.up, Vector3.up)));
					UnityEngine.Object.Destroy(this.gameObject);
				}
			}
		}
	}
}
