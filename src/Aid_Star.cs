/*
 * Breaks a box after enough damage, or on any collision, by spawning the Explosion prefab and
 * destroying itself. GetDamage subtracts from Life. At zero or below it either counts a star on
 * the player's PlayerScript and lights the matching icon, or adds the captured Medical amount to
 * the player's life. Update pins the box vertically while GamePlay.StopGame is set and releases it
 * with gravity when play resumes.
 */
using System;
using UnityEngine;

/// <summary>
/// Breakable box: gives a star or adds PlayerScript.Medical health when its Life drops to zero.
/// </summary>
[Serializable]
public class Aid_Star : MonoBehaviour
{
	public Transform Explosion;

	public bool AidBox;

	public bool StarBox;

	public int Medical;

	public int Life;

	public Aid_Star()
	{
		// Life is 6 and the box breaks at zero or below, so 6 total damage is needed; e.g.
		// two 3-damage hits.
		this.Life = 6;
	}

	public virtual void Start()
	{
		if (this.AidBox)
		{
			// Medical is copied from the static PlayerScript value once, at Start, so later
			// changes to that value do not reach this box.
			this.Medical = PlayerScript.Medical;
		}
	}

	public virtual void GetDamage(int damage)
	{
		this.Life -= damage;
		if (this.Life <= 0)
		{
			int stars;
			// StarBox is tested first, so a box with both flags set gives a star and no health.
			if (this.StarBox)
			{
				((PlayerScript)GameObject.Find("Player").transform.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars = ((PlayerScript)GameObject.Find("Player").transform.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars + 1;
				stars = ((PlayerScript)GameObject.Find("Player").transform.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript))).Stars;
				// Only the first three stars light an icon; a fourth or later star is counted but
				// shows nothing.
				if (stars == 1)
				{
					GameObject.Find("Earned_Star1").guiTexture.enabled = true;
				}
				else if (stars == 2)
				{
					GameObject.Find("Earned_Star2").guiTexture.enabled = true;
				}
				else if (stars == 3)
				{
					GameObject.Find("Earned_Star3").guiTexture.enabled = true;
				}
			}
			else if (AidBox)
			{
				PlayerScript.Life += Medical;
				GameObject.Find("PlayerHealth").guiText.text = PlayerScript.Life.ToString();
			}
			Transform explosion = (Transform)UnityEngine.Object.Instantiate(this.Explosion, base.transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		Transform explosion = (Transform)UnityEngine.Object.Instantiate(this.Explosion, base.transform.position, Quaternion.identity);
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public virtual void Update()
	{
		if (GamePlay.StopGame && base.rigidbody.constraints == RigidbodyConstraints.None)
		{
			base.rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
		}
		else if (!GamePlay.StopGame && base.rigidbody.constraints == RigidbodyConstraints.FreezePositionY)
		{
			base.rigidbody.constraints = RigidbodyConstraints.None;
			base.rigidbody.useGravity = true;
		}
	}
}
