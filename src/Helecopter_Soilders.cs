/*
 * Flies a troop helicopter from where it spawned toward a numbered place under "HolocopterSpawns".
 * It descends until it is no higher than that place, unloads soldiers through the CreateObjects on
 * its "Soilders_Create" child, then flies off and removes itself. MoveCharacter steps through the
 * WalkToSpawn phases "Go", "Stay" and "Back", and Steps orders the wait, unload and pause inside
 * "Stay". When life reaches zero, Update adds to the player's AirplanesKilled and replaces the
 * helicopter with an explosion.
 */
using UnityEngine;

[System.Serializable]
public class Helecopter_Soilders : MonoBehaviour
{
	public Transform Explosion;
	public Transform SmokeEffect;
	public AudioClip FlyingSound;
	public int Speed = 50;
	public int life = 10;
	public int MaxLife;
	public int SoilderCount = 5;
	public int SpawnNum = 1;
	public bool StartMoving;
	public bool Died;
	public string WalkToSpawn = "Go";
	private Transform Target;
	private float TimeStay;
	private Vector3 StartPosition = new Vector3(0, 0, 0);
	private bool SmokeCreated;
	private int Steps = 1;

	public virtual void Start()
	{
		MaxLife = life;
		// SpawnNum 2 selects the child "Place_2"; a spawner may set SpawnNum before this runs.
		Target =  GameObject.Find("HolocopterSpawns").transform.Find("Place_" + SpawnNum).transform;
		StartPosition = transform.position;
		WalkToSpawn = "Go";
	}

	public virtual void GetDamage(int damage)
	{
		if (life > 0)
		{
			life -= damage;
			// Integer division: MaxLife 10 puts the smoke threshold at 5, so smoke appears once
			// life drops to 4 or below.
			if (life < MaxLife / 2 && !SmokeCreated)
			{
				// The smoke uses identity rotation and is parented so it follows the helicopter.
				Transform Smoke = (Transform)Instantiate(SmokeEffect, transform.position, Quaternion.identity);
				Smoke.parent = transform;
				SmokeCreated = true;
			}
		}
	}

	public virtual void Update()
	{
		// While StopGame is set and life is positive, the helicopter neither moves nor dies.
		if (life > 0 && !GamePlay.StopGame)
		{
			if (StartMoving)
			{
				MoveCharacter();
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

	public virtual void MoveCharacter()
	{
		if (WalkToSpawn == "Go")
		{
			// Arrival is judged by height alone: the approach continues while the helicopter is
			// above the target's y.
			if (transform.position.y > Target.position.y)
			{
				Vector3 Tpos = Target.position;
				Quaternion targetRotation = Quaternion.LookRotation(Tpos - transform.position, Vector3.up);
				transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 1);
				transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);
				transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
				// Within 1000 units the helicopter flies forward and also sinks 100 units per
				// second along its own up axis; farther away it only flies forward, so the descent
				// begins near the target.
				if (Vector3.Distance(transform.position, Target.position) < 1000)
				{
					if (Vector3.Distance(transform.position, Target.position) >= 0)
					{
						transform.position = transform.position + transform.forward * Time.deltaTime * Speed;
					}
					if (transform.position.y > Target.position.y)
					{
						transform.position = transform.position - transform.up * Time.deltaTime * 100;
					}
				}
				else
				{
					transform.position = transform.position + transform.forward * Time.deltaTime * Speed;
				}
			}
			else
			{
				WalkToSpawn = "Stay";
				// One second passes before the unload check starts.
				TimeStay = Time.time + 1;
				Steps = 1;
				(((CreateObjects)(transform.Find("Soilders_Create")).transform.GetComponent(typeof(CreateObjects)))).Count = SoilderCount;
				(((CreateObjects)(transform.Find("Soilders_Create")).transform.GetComponent(typeof(CreateObjects)))).StartCreating = true;
			}
		}
		if (WalkToSpawn == "Stay")
		{
			if (Steps == 1 && Time.time >= TimeStay)
			{
				Steps = 2;
			}
			else if (Steps == 2)
			{
				// Unloading ends once CreatedNumber reaches SoilderCount.
				if ((((CreateObjects)(transform.Find("Soilders_Create").GetComponent(typeof(CreateObjects)))).CreatedNumber) >= SoilderCount)
				{
					Steps = 3;
					// A 3-second pause follows the last soldier.
					TimeStay = Time.time + 3;
				}
			}
			else if (Steps == 3 && Time.time >= TimeStay)
			{
				Steps = 1;
				// The "Back" phase has no arrival check, so this timed DestroySelf is what removes
				// the helicopter.
				Invoke("DestroySelf", 15);
				WalkToSpawn = "Back";
			}
		}
		if (WalkToSpawn == "Back")
		{
			// Flies along its current heading, climbing at 50 units per second while not above its
			// starting height.
			transform.position = transform.position + transform.forward * Time.deltaTime * Speed;
			if (transform.position.y <= StartPosition.y)
			{
				transform.position = transform.position + transform.up * Time.deltaTime * 50;
			}
		}
	}

	public virtual void DestroySelf()
	{
		Destroy(gameObject);
	}
}
