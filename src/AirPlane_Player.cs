/*
 * Spawns a bomber that lines up above the "Attack_Target" object and flies straight toward it.
 * When it comes within 390 units, it drops its two rocket transforms and removes itself 5 seconds
 * later. Each dropped rocket is switched over to its CollisionDestroy_Plane downward push and
 * detached from the plane. Damage arrives through GetDamage, and Update turns a life at or below
 * zero into an Explosion plus the plane's destruction. Flight pauses while GamePlay.StopGame is
 * set.
 */
using UnityEngine;

public class AirPlane_Player : MonoBehaviour {
	
	public Transform Explosion;
	public Transform Rocket_1;
	public Transform Rocket_2;
	public int Speed;
	public int life;
	public bool StartMoving;
	public bool Shooted;
	private Vector3 MovingDirection;
	private Transform Target;
	public AirPlane_Player() {
		this.Speed = 150;
		this.life = 80;
	}
	
	public virtual void Start ()
	{
		// The plane takes the target's x, a fixed height of 360 and keeps its spawn z.
		this.Target = GameObject.Find("Attack_Target").transform;
		float targetX = GameObject.Find("Attack_Target").transform.position.x;
		Vector3 position = this.transform.position;
		position.x = targetX;
		this.transform.position = position;
		position = this.transform.position;
		position.y = 360;
		this.transform.position = position;
		this.transform.LookAt(this.Target);
		// For a LookAt rotation, which carries no roll, zeroing the quaternion's x and z leaves a
		// turn about the vertical axis only, so the plane flies level.
		Quaternion rotation = this.transform.rotation;
		rotation.x = 0;
		this.transform.rotation = rotation;
		rotation = this.transform.rotation;
		rotation.z = 0;
		this.transform.rotation = rotation;
	}
	
	public virtual void GetDamage (int damage)
	{
		// Life can go below zero here, which is why Update tests for "<= 0" rather than "== 0".
		if(this.life > 0) {
			this.life -= damage;
		}
	}
	
	public virtual void Update ()
	{
		Transform explosion;
		// Death is handled even while the game is stopped, but a living plane does nothing then.
		if(this.life > 0 && !GamePlay.StopGame) {
			if(this.StartMoving) {
				this.MoveCharacter();
			}
		}
		else {
			if(this.life <= 0) {
				explosion = (Transform)(UnityEngine.Object.Instantiate(this.Explosion, this.transform.position, Quaternion.identity));
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}
	
	public virtual void MoveCharacter ()
	{
		// At the default Speed of 150 this moves 150 units per second along the plane's heading.
		this.transform.position += (this.transform.forward * Time.deltaTime) * ((float)this.Speed);
		if(!this.Shooted) {
			// The drop fires when the distance is under 390. If either rocket is missing, nothing
			// drops and the test repeats every frame.
			if(!(Vector3.Distance(this.transform.position, this.Target.position) >= 390)) {
				if(this.Rocket_1 != null && this.Rocket_2 != null) {
					((CollisionDestroy_Plane)this.Rocket_1.GetComponent(typeof(CollisionDestroy_Plane))).Gravite = true;
					((CollisionDestroy_Plane)this.Rocket_2.GetComponent(typeof(CollisionDestroy_Plane))).Gravite = true;
					// Reparenting to the plane's own parent detaches the rockets, so they are not
					// destroyed along with the plane.
					this.Rocket_1.parent = this.transform.parent;
					this.Rocket_2.parent = this.transform.parent;
					this.Shooted = true;
					// The method is called by its name string, so renaming DestroyUrSelf breaks
					// this call.
					this.Invoke("DestroyUrSelf", 5f);
				}
			}
		}
	}
	
	public virtual void DestroyUrSelf ()
	{
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
