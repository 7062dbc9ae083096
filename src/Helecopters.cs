/*
 * Flies an attack helicopter toward the object "Player" and fires bullets at it while close
 * enough. It then shuttles between the player and its own start position. The WalkToPlayer flag
 * drives the shuttle: it approaches until within 400 units of the player, retreats until within
 * 300 units of the start, then approaches again. Attack is rate-limited by TimeFire, and each
 * bullet's BulletDamage receives the helicopter's tag and Damage. At zero life, Update adds to the
 * player's AirplanesKilled and replaces the helicopter with an explosion.
 */
using UnityEngine;

[System.Serializable]
public class Helecopters : MonoBehaviour
{
	public Transform FirePointer;
	public Transform FireEffect;
	public Transform SmokeEffect;
	public Transform Bullet;
	public Transform Explosion;
	public int Damage = 3;
	public AudioClip FireSound;
	public int Speed = 50;
	public int life = 10;
	public int MaxLife;
	public float FireRate = 0.8f;
	/// <summary>
	/// The fire range in units from the player; with FireRate 0.8 s it shoots at most about once
	/// every 0.8 seconds.
	/// </summary>
	public int StartShootingDistance = 1100;
	public bool StartMoving;
	public bool Died;
	public bool WalkToPlayer = true;
	private Transform Target;
	private Transform Spawns;
	private float TimeFire;
	private Vector3 StartPosition = new Vector3(0, 0, 0);
	private Vector3 MovingDirection;
	private bool SmokeCreated;

	public virtual void Start()
	{
		MaxLife = life;
		Target =  GameObject.Find("Player").transform;
		MovingDirection = Target.position;
		StartPosition = transform.position;
		WalkToPlayer = true;
	}

	public virtual void GetDamage(int damage)
	{
		if (life > 0)
		{
			life -= damage;
			// With MaxLife 10, smoke appears once life drops below 5; SmokeCreated keeps it to one
			// instance.
			if (life < MaxLife / 2 && !SmokeCreated)
			{
				Transform Smoke = (Transform)Instantiate(SmokeEffect, transform.position, Quaternion.identity);
				Smoke.parent = transform;
				SmokeCreated = true;
			}
		}
	}

	public virtual void Update()
	{
		if (life > 0 && !GamePlay.StopGame)
		{
			if (StartMoving)
			{
				MoveCharacter();
			}
			// Shots happen only while approaching; during the retreat the helicopter holds fire.
			if (WalkToPlayer && Vector3.Distance(transform.position, Target.position) <= StartShootingDistance)
			{
				Attack();
			}
		}
		else if (!Died && life <= 0)
		{
			(((PlayerScript)(GameObject.Find("PlayerCamera").transform.Find("Weapons")).GetComponent(typeof(PlayerScript)))).AirplanesKilled = (((PlayerScript)(GameObject.Find("PlayerCamera").transform.Find("Weapons")).GetComponent(typeof(PlayerScript)))).AirplanesKilled + 1;
			Died = true;
			Transform explosion = (Transform)Instantiate(Explosion, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}

	public virtual void Attack()
	{
		// TimeFire starts at zero, so the first shot inside range comes at once.
		if (Time.time >= TimeFire)
		{
			Transform Fx = (Transform)Instantiate(FireEffect, FirePointer.transform.position, Quaternion.identity);
			TimeFire = Time.time + FireRate;
			// The bullet's up axis is aligned with the helicopter's forward.
			Transform NewBullet = (Transform)Instantiate(Bullet, FirePointer.transform.position, Quaternion.FromToRotation(Vector3.up, transform.forward));
			(((BulletDamage)(NewBullet.GetComponent(typeof(BulletDamage))))).ShooterTag = transform.tag;
			(((BulletDamage)(NewBullet.GetComponent(typeof(BulletDamage))))).Damage = Damage;
			Vector3 direction = transform.position - Target.position;
			// The force of 10000 points at the player's current position, whatever way the
			// helicopter faces.
			NewBullet.rigidbody.AddForce(-direction.normalized * 10000);
		}
	}

	public virtual void MoveCharacter()
	{
		// At 350 units from the player this branch fails and WalkToPlayer turns false, starting
		// the retreat.
		if (WalkToPlayer && Vector3.Distance(transform.position, Target.position) >= 400)
		{
			Vector3 Tpos = Target.position;
			Quaternion targetRotation = Quaternion.LookRotation(Tpos - transform.position, Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 1);
			// Clearing x and z drops the tilt so only the heading follows the player.
			transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);
			transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
			if (WalkToPlayer)
			{
				transform.position = transform.position + transform.forward * Time.deltaTime * Speed;
			}
		}
		else
		{
			WalkToPlayer = false;
		}
		// Once back within 300 units of the start, WalkToPlayer turns true and the approach
		// resumes.
		if (!WalkToPlayer && Vector3.Distance(transform.position, StartPosition) >= 300)
		{
			Vector3 Tpos = StartPosition;
			Quaternion targetRotation = Quaternion.LookRotation(Tpos - transform.position, Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 1);
			// Only z is cleared here, so pitch toward the start position is kept.
			transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
			if (!WalkToPlayer)
			{
				transform.position = transform.position + transform.forward * Time.deltaTime * Speed;
			}
		}
		else
		{
			WalkToPlayer = true;
		}
	}
}
