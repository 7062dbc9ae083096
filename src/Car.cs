/*
 * Drives an enemy troop vehicle from its spawn point to a numbered place under "CarSpawns",
 * unloads soldiers there, then drives back and removes itself. Start resolves the target place
 * from SpawnNum, and Update either moves the vehicle or, once life reaches zero, counts the kill
 * and swaps the vehicle for an explosion. MoveCharacter steps through phases held in the
 * WalkToSpawn string ("Go", "Stay", "Forward"). Unloading is delegated to the CreateObjects
 * component on the child "Soilders_Create": the vehicle sets its Count and StartCreating, then
 * polls its CreatedNumber.
 */
using UnityEngine;

[System.Serializable]
public class Car : MonoBehaviour
{
	public Transform Explosion;
	public Transform SmokeEffect;
	public AudioClip FireSound;
	public int Speed = 100;
	public int life = 10;
	/// <summary>
	/// Copied from life in Start; half of it is the smoke threshold, with integer division, so
	/// MaxLife 7 gives 3 and smoke appears at life 2 or lower.
	/// </summary>
	public int MaxLife;
	public int SoilderCount = 5;
	public int TimeToDestroy = 10;
	public bool StartMoving;
	public bool StartAttacking;
	public bool Died;
	public int SpawnNum = 1;
	public string WalkToSpawn = "Go";
	private Transform Target;
	private float TimeStay;
	/// <summary>
	/// Spawn point recorded in Start; the "Forward" phase drives back to it.
	/// </summary>
	private Vector3 StartPosition = new Vector3(0, 0, 0);
	private Transform Spawns;
	private Vector3 MovingDirection;
	private bool SmokeCreated;
	/// <summary>
	/// Sub-phase of "Stay": 1 waits for TimeStay, 2 waits for the spawner to finish, 3 pauses
	/// briefly before leaving.
	/// </summary>
	private int Steps = 1;

	public virtual void Start()
	{
		MaxLife = life;
		// SpawnNum is read here rather than earlier, so a value the spawner assigns right after
		// Instantiate is already in place; SpawnNum 3 targets the child "CarPlace_3".
		Target =  GameObject.Find("CarSpawns").transform.Find("CarPlace_" + SpawnNum).transform;
		MovingDirection = Target.position;
		StartPosition = transform.position;
		WalkToSpawn = "Go";
	}

	/// <summary>
	/// Damage is ignored once life is zero or below, and the smoke is created only once and
	/// parented so it moves with the vehicle.
	/// </summary>
	public virtual void GetDamage(int damage)
	{
		if (life > 0)
		{
			life -= damage;
			if (life < MaxLife / 2 && !SmokeCreated)
			{
				Transform Smoke;
				Smoke = (Transform)Instantiate(SmokeEffect, transform.position, transform.GetChild(0).transform.rotation);
				Smoke.parent = transform;
				SmokeCreated = true;
			}
		}
	}

	public virtual void Update()
	{
		// Falling below y = -20 removes the vehicle without counting a kill.
		if (transform.position.y < -20)
		{
			Destroy(gameObject);
		}
		// While StopGame is set and life is positive, neither branch runs, so the vehicle freezes.
		if (life > 0 && !GamePlay.StopGame)
		{
			if (StartMoving)
			{
				MoveCharacter();
			}
		}
		else if (!Died && life <= 0)
		{
			Transform DestroyedCar;
			// Died keeps the kill count and explosion to a single time.
			Died = true;
			(((PlayerScript)(GameObject.Find("PlayerCamera").transform.Find("Weapons")).GetComponent(typeof(PlayerScript)))).CarsKilled = (((PlayerScript)(GameObject.Find("PlayerCamera").transform.Find("Weapons")).GetComponent(typeof(PlayerScript)))).CarsKilled + 1;
			DestroyedCar = (Transform)Instantiate(Explosion, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}

	public virtual void MoveCharacter()
	{
		// The vehicle drives while it is farther than 50 units from the target. Once it is within
		// 50 units, the else-if branch below starts unloading.
		if (WalkToSpawn == "Go" && Vector3.Distance(transform.position, Target.position) > 50)
		{
			Vector3 Tpos;
			Tpos = Target.position;
			Quaternion targetRotation;
			targetRotation = Quaternion.LookRotation(Tpos - transform.position, Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 1);
			// Clearing the x component and then the z component drops the tilt toward the target,
			// so the vehicle stays level.
			transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);
			transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
			transform.position = transform.position + transform.forward * Time.deltaTime * Speed;
			Vector3 fwd;
			fwd = transform.TransformDirection(Vector3.forward);
			RaycastHit hit;
			Vector3 checkPos2;
			checkPos2 = transform.position;
			// The ray starts 15 units above the vehicle and reaches 50 units ahead, so a collider
			// tagged "enemy" in front stops it early and it unloads there.
			checkPos2.y = checkPos2.y + 15;
			if (Physics.Raycast(checkPos2, fwd, out hit, 50) && hit.collider.tag == "enemy")
			{
				WalkToSpawn = "Stay";
				TimeStay = Time.time + 2;
				Steps = 1;
				(((CreateObjects)(transform.Find("Soilders_Create")).transform.GetComponent(typeof(CreateObjects)))).Count = SoilderCount;
				(((CreateObjects)(transform.Find("Soilders_Create")).transform.GetComponent(typeof(CreateObjects)))).StartCreating = true;
			}
		}
		else if (WalkToSpawn == "Go")
		{
			WalkToSpawn = "Stay";
			TimeStay = Time.time + 2;
			Steps = 1;
			(((CreateObjects)(transform.Find("Soilders_Create")).transform.GetComponent(typeof(CreateObjects)))).Count = SoilderCount;
			(((CreateObjects)(transform.Find("Soilders_Create")).transform.GetComponent(typeof(CreateObjects)))).StartCreating = true;
		}
		if (WalkToSpawn == "Stay")
		{
			if (Steps == 1 && Time.time >= TimeStay)
			{
				Steps = 2;
			}
			else if (Steps == 2)
			{
				// The spawner creates at least one soldier, so a SoilderCount of 0 still lets the
				// truck leave.
				if ((((CreateObjects)(transform.Find("Soilders_Create").GetComponent(typeof(CreateObjects)))).CreatedNumber) >= SoilderCount)
				{
					Steps = 3;
					TimeStay = Time.time + 1.5f;
				}
			}
			else if (Steps == 3 && Time.time >= TimeStay)
			{
				Steps = 1;
				// DestroySelf is also scheduled after TimeToDestroy seconds, which limits how long
				// the return trip can last.
				Invoke("DestroySelf", TimeToDestroy);
				WalkToSpawn = "Forward";
			}
		}
		if (WalkToSpawn == "Forward")
		{
			Quaternion startRotation;
			startRotation = Quaternion.LookRotation(StartPosition - transform.position, Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation, startRotation, Time.deltaTime * 1);
			transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);
			transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
			transform.position = transform.position + transform.forward * Time.deltaTime * Speed;
			// Reaching within 50 units of the spawn point ends the trip at once.
			if (Vector3.Distance(transform.position, StartPosition) < 50)
			{
				DestroySelf();
			}
		}
	}

	public virtual void DestroySelf()
	{
		Destroy(gameObject);
	}
}
