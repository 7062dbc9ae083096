/*
 * Drives a rocket dropped by the bomber. While Gravite is on, it pushes the rocket along its own
 * -up each frame. Any collision spawns Explosion and gives it this rocket's Damage, 150 by
 * default, then destroys the rocket.
 */
using UnityEngine;

public class CollisionDestroy_Plane : MonoBehaviour {
	
	public Transform Explosion;
	public int Damage;
	public bool Gravite;
	public CollisionDestroy_Plane() {
		this.Damage = 150;
	}
	
	public virtual void Update ()
	{
		if(this.Gravite) {
			// The force is added once per Update, so the total push per second grows with frame
			// rate.
			this.rigidbody.AddForce(((- this.transform.up) * ((float)400)));
		}
	}
	
	public virtual void OnCollisionEnter (Collision collision)
	{
		Transform explosion = (Transform)(UnityEngine.Object.Instantiate(this.Explosion, this.transform.position, Quaternion.identity));
		((Explosion_Effect)(explosion.GetComponent(typeof(Explosion_Effect)))).explosionDamage = this.Damage;
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
