/*
 * Drives an enemy boat through three phases held in WalkToSpawn. It steers to the spawn point
 * BoatPlace_ plus SpawnNum, then waits while its child Create_Tanks spawner produces SoilderCount
 * units, with Steps tracking the wait. It then heads for BoatFinalPlace and removes itself.
 * Movement runs only while life is positive, the game is not stopped and StartMoving is set. The
 * first Update that sees life at or below zero counts the kill on PlayerScript, spawns an
 * explosion and destroys the boat.
 */
using UnityEngine;

[System.Serializable]
public class Boat_Script : MonoBehaviour
{
	public Transform Explosion;
	public Transform SmokeEffect;
	
	public AudioClip FireSound;
	
	public int Speed = 100;
	public int life = 10;
	public int MaxLife;
	public int SoilderCount = 1;
	public int TimeToDestroy = 10;
	
	public bool StartMoving; 
	public bool StartAttacking; 
	public bool Died;
	
	public int SpawnNum = 1;
	public string WalkToSpawn = "Go";
	
	private Transform Target;
	private float TimeStay;
	
	private Vector3 StartPosition = new Vector3(0,0,0);
	
	private Transform Spawns;
	private Vector3 MovingDirection;
	private bool SmokeCreated;
	
	private int Steps = 1;
		
	void Start()
	{
		// MaxLife keeps the starting life so that GetDamage can compare the current life against
		// half of it.
		MaxLife = life;

		// For example, SpawnNum 2 selects the child BoatPlace_2 of BoatSpawns.
		Target = GameObject.Find("BoatSpawns").transform.Find("BoatPlace_"+SpawnNum).transform;
		MovingDirection = Target.position;
		
		StartPosition = transform.position;
		WalkToSpawn = "Go";
	}

	void GetDamage (int damage) 
	{			
		if(life > 0)
		{
			life -= damage;
			
			// Half is integer division, so with life 10 the threshold is 5. Hits of 3 give 10, 7,
			// 4, and the smoke appears on the second hit. SmokeCreated limits it to one effect,
			// parented so it moves with the boat.
			if(life < MaxLife/2 && !SmokeCreated)
			{
				Transform newSmoke = (Transform)Instantiate(SmokeEffect, transform.position, transform.GetChild(0).transform.rotation);
				newSmoke.parent = this.transform;
				SmokeCreated = true;
			}
		}
	}
	
	void Update() 
	{ 
		if(life > 0 && !GamePlay.StopGame)
		{ 
			if(StartMoving)
				MoveCharacter(); 
		}
		else if(!Died && life <= 0)
		{
			// Died makes sure the kill count and the explosion happen only once. While the game is
			// stopped, a living boat takes neither branch and just idles.
			Died = true;
			((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).BoatsKilled = ((PlayerScript)GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).BoatsKilled + 1;
			Transform newExplosion = (Transform)Instantiate(Explosion, transform.position, Quaternion.identity);
			Destroy(this.gameObject);
		}
	}
	
	void MoveCharacter()
	{ 
		if(WalkToSpawn == "Go")
		{
			if(Vector3.Distance(this.transform.position, Target.position) > 50)
			{
				Vector3 targetPost = Target.position;
				Quaternion modelRotation = Quaternion.LookRotation(targetPost-this.transform.position, Vector3.up);
				this.transform.rotation = Quaternion.Slerp(this.transform.rotation, modelRotation, Time.deltaTime * 1);
				
				// Zeroing the quaternion's x and z parts keeps only the rotation about the
				// vertical axis, so the boat never pitches or rolls toward a target at a different
				// height.
				Quaternion rotX = this.transform.rotation;
				rotX.x = 0;
				this.transform.rotation = rotX;
				Quaternion rotZ = this.transform.rotation;
				rotZ.z = 0;
				this.transform.rotation = rotZ;

				this.transform.position = this.transform.position + (this.transform.forward * Time.deltaTime * Speed); 
			}
			else
			{
				// Within 50 units the boat counts as arrived. The phase blocks are not chained
				// with else, so the Stay block below runs in this same frame. TimeStay gives a one
				// second pause before step 2 starts polling the spawner.
				WalkToSpawn = "Stay";
				TimeStay = Time.time + 1;
				Steps = 1;
				
				((CreateObjects)transform.Find("Create_Tanks").GetComponent(typeof(CreateObjects))).Count = SoilderCount;
				((CreateObjects)transform.Find("Create_Tanks").GetComponent(typeof(CreateObjects))).StartCreating = true;
			}
		}
		
		if(WalkToSpawn == "Stay")
		{
			if(Steps == 1)
			{
				if(Time.time >= TimeStay)
					Steps = 2;
			}
			else if(Steps == 2)
			{
				// Waits until the spawner reports at least SoilderCount created, then adds a 0.2
				// second delay before leaving.
				if(((CreateObjects)transform.Find("Create_Tanks").GetComponent(typeof(CreateObjects))).CreatedNumber >= SoilderCount)
				{
					Steps = 3;
					TimeStay = Time.time + 0.2f;
				}
			}
			else if(Steps == 3)
			{
				if(Time.time >= TimeStay)
				{
					Steps = 1;
					// The boat is destroyed TimeToDestroy seconds after leaving even if it never
					// reaches BoatFinalPlace.
					Invoke("DestroySelf", TimeToDestroy);
					WalkToSpawn = "Forward";
				}
			}
		}
		
		if(WalkToSpawn == "Forward")
		{
			Vector3 finalPlace = GameObject.Find("BoatFinalPlace").transform.position;
			Quaternion modelRotation = Quaternion.LookRotation(finalPlace-this.transform.position, Vector3.up);
			this.transform.rotation = Quaternion.Slerp(this.transform.rotation, modelRotation, Time.deltaTime * 1);
			
			Quaternion rotX = this.transform.rotation;
			rotX.x = 0;
			this.transform.rotation = rotX;
			Quaternion rotZ = this.transform.rotation;
			rotZ.z = 0;
			this.transform.rotation = rotZ;
			
			this.transform.position = this.transform.position + (this.transform.forward * Time.deltaTime * Speed);
			
			// The boat is removed once it comes within 150 units of BoatFinalPlace.
			if(Vector3.Distance(this.transform.position, finalPlace) < 150)
				DestroySelf();
		}
	}

    void DestroySelf()
	{
    	Destroy(this.gameObject);
	}
}
