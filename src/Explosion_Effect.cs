using UnityEngine;

/// <summary>
/// Damages every enemy-tagged collider within explosionRadius once, when the effect is created.
/// </summary>
public class Explosion_Effect : MonoBehaviour {
	public int explosionDamage;
	public float explosionRadius;
    public Explosion_Effect() {
        this.explosionRadius = 60;
    }
	public virtual void Start ()
	{
		Collider[] objectsInRange = Physics.OverlapSphere(this.transform.position, this.explosionRadius);
		Collider ua;
		int i = 0;
			Collider[] temp0_array = objectsInRange;
			int temp0 = temp0_array.Length;
		while(i < temp0) {
			ua = temp0_array[i];
			// OverlapSphere can return entries that are already destroyed, so empty ones are
			// skipped.
			if(!ua) {
			}
			else {
				if(ua.collider.tag == "enemy" || ua.collider.tag == "enemy_car" || ua.collider.tag == "enemy_soilder") {
					// Colliders belonging to the same object each receive damage, so a target with
					// several colliders is hit more than once.
					ua.collider.gameObject.SendMessage("GetDamage", this.explosionDamage);
				}
			}
			i++;
		}
	}
	public virtual void Main ()
	{
	}
}
