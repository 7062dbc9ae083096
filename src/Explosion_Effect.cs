/*
 * On Start, every collider within explosionRadius (60 by default) that has an enemy tag receives
 * GetDamage with explosionDamage, at full strength regardless of distance. Setting explosionDamage
 * right after Instantiate, as CollisionDestroy_Plane does, takes effect because Start runs later.
 */
using UnityEngine;

public class Explosion_Effect : MonoBehaviour {
	public int explosionDamage;
	public float explosionRadius;
    public Explosion_Effect() {
        this.explosionRadius = 60;
    }
	public virtual void Start ()
	{
		Collider[] objectsInRange = Physics.OverlapSphere(this.transform.position, this.explosionRadius);
		Collider hit;
		int i = 0;
		while(i < objectsInRange.Length) {
			hit = objectsInRange[i];
			// An object with several colliders in range is messaged once per collider.
			if(hit) {
				if(hit.collider.tag == "enemy" || hit.collider.tag == "enemy_car" || hit.collider.tag == "enemy_soilder") {
					hit.collider.gameObject.SendMessage("GetDamage", this.explosionDamage);
				}
			}
			i++;
		}
	}
}
