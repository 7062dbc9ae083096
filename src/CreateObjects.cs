/*
 * Spawns copies of one chosen prefab at a fixed interval until Count have been made, and parents
 * each copy under the "Enemys" object. Setting StartCreating makes Update schedule a repeating
 * Create call; Car and Helecopter_Soilders set it on their "Soilders_Create" child. The boolean
 * flags are checked in a fixed order and the first true one decides what is made. For carrier
 * prefabs the spawner passes its SpawnNum and SoilderCount on to the new object. Carriers poll
 * CreatedNumber to tell when unloading is done.
 */
using UnityEngine;

[System.Serializable]
public class CreateObjects : MonoBehaviour
{
	public Transform Soilder;
	public Transform Tank;
	public Transform SoildersCar;
	public Transform Helecopter;
	public Transform SoilderHelecopter;
	public Transform Boats;
	public Transform Ships;
	public Transform Aid;
	public Transform Star;
	public bool CreateSoilder;
	public bool CreateTank;
	public bool CreateSoildersCar;
	public bool CreateHelecopter;
	public bool CreateSoilderHelecopter;
	public bool CreateBoat;
	public bool CreateShip;
	public bool Aid_Box;
	public bool Stars_Box;
	public bool StartCreating;
	/// <summary>
	/// The stop check runs after the increment, so a Count of 0 or 1 both yield one object.
	/// </summary>
	public int Count = 2;
	/// <summary>
	/// Only ever incremented and compared against Count as a running total.
	/// </summary>
	public int CreatedNumber;
	public float StartTime = 0.1f;
	/// <summary>
	/// With the defaults, the first object appears 0.1 s after scheduling and then one every 2 s.
	/// With Count 2 they appear at 0.1 s and 2.1 s.
	/// </summary>
	public float TimeToCreate = 2f;
	public int SoilderCount;
	public int SpawnNum;

	public virtual void Update()
	{
		// During StopGame the flag stays set, so scheduling happens once the game resumes.
		// Clearing the flag afterwards keeps it from being scheduled again each frame.
		if (StartCreating && !GamePlay.StopGame)
		{
			InvokeRepeating("Create", StartTime, TimeToCreate);
			StartCreating = false;
		}
	}

	public virtual void Create()
	{
		Transform obj = null;
		// Ticks during StopGame create nothing and do not count, but the repeating call stays
		// active.
		if (!GamePlay.StopGame)
		{
			if (Aid_Box)
			{
				CreatedNumber++;
				float z;
				// Boxes land up to 350 units away in z and 250 in x around the spawner, facing the
				// same way as "Player".
				z = Random.Range(transform.position.z + 350, transform.position.z - 350);
				float x;
				x = Random.Range(transform.position.x - 250, transform.position.x + 250);
				obj = (Transform)Instantiate(Aid, new Vector3(x, transform.position.y, z), GameObject.Find("Player").transform.rotation);
				if (CreatedNumber >= Count)
				{
					CancelInvoke("Create");
				}
			}
			else if (Stars_Box)
			{
				CreatedNumber++;
				float z;
				z = Random.Range(transform.position.z + 350, transform.position.z - 350);
				float x;
				x = Random.Range(transform.position.x - 250, transform.position.x + 250);
				obj = (Transform)Instantiate(Star, new Vector3(x, transform.position.y, z), GameObject.Find("Player").transform.rotation);
				if (CreatedNumber >= Count)
				{
					CancelInvoke("Create");
				}
			}
			else if (CreateSoilder)
			{
				CreatedNumber++;
				obj = (Transform)Instantiate(Soilder, transform.position, Quaternion.identity);
				if (CreatedNumber >= Count)
				{
					CancelInvoke("Create");
				}
			}
			else if (CreateTank)
			{
				CreatedNumber++;
				obj = (Transform)Instantiate(Tank, transform.position, Quaternion.identity);
				if (CreatedNumber >= Count)
				{
					CancelInvoke("Create");
				}
			}
			else if (CreateSoildersCar)
			{
				CreatedNumber++;
				obj = (Transform)Instantiate(SoildersCar, transform.position, Quaternion.identity);
				((Car)(obj.GetComponent(typeof(Car)))).SpawnNum = SpawnNum;
				((Car)(obj.GetComponent(typeof(Car)))).SoilderCount = SoilderCount;
				if (CreatedNumber >= Count)
				{
					CancelInvoke("Create");
				}
			}
			else if (CreateHelecopter)
			{
				CreatedNumber++;
				obj = (Transform)Instantiate(Helecopter, transform.position, Quaternion.identity);
				if (CreatedNumber >= Count)
				{
					CancelInvoke("Create");
				}
			}
			else if (CreateSoilderHelecopter)
			{
				CreatedNumber++;
				obj = (Transform)Instantiate(SoilderHelecopter, transform.position, Quaternion.identity);
				((Helecopter_Soilders)(obj.GetComponent(typeof(Helecopter_Soilders)))).SpawnNum = SpawnNum;
				((Helecopter_Soilders)(obj.GetComponent(typeof(Helecopter_Soilders)))).SoilderCount = SoilderCount;
				if (CreatedNumber >= Count)
				{
					CancelInvoke("Create");
				}
			}
			else if (CreateBoat)
			{
				CreatedNumber++;
				obj = (Transform)Instantiate(Boats, transform.position, Quaternion.identity);
				((Boat_Script)(obj.GetComponent(typeof(Boat_Script)))).SpawnNum = SpawnNum;
				((Boat_Script)(obj.GetComponent(typeof(Boat_Script)))).SoilderCount = SoilderCount;
				if (CreatedNumber >= Count)
				{
					CancelInvoke("Create");
				}
			}
			else if (CreateShip)
			{
				CreatedNumber++;
				obj = (Transform)Instantiate(Ships, transform.position, Quaternion.identity);
				if (CreatedNumber >= Count)
				{
					CancelInvoke("Create");
				}
			}
			// Every created object is grouped under "Enemys".
			obj.transform.parent = GameObject.Find("Enemys").transform;
		}
	}
}
