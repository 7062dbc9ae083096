/*
 * Runs one button of a star-based upgrade screen, where each stat category (Life, Shield, Medical,
 * MiniGun, Plane, RPG, CannonCount) has sibling buttons named <parent>_L1 to _L3. Clicking toggles
 * a level between bought and unbought, spends or refunds stars from PlayerScript.AllStars, and
 * writes the level's value into the matching PlayerScript stat. It then redraws the _L0 value
 * labels and the star counter. Hovering tints the button and places a shared "Hints_window"
 * texture, which OnMouseOver fades in and OnMouseExit hides and resets.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class Upgrade_Itemes : MonoBehaviour
{
	/// <summary>
	/// Star cost of this level, and also which star icon Start shows (1 to 3).
	/// </summary>
	public int Stars;
	/// <summary>
	/// Value written into the category's PlayerScript stat when this level is bought.
	/// </summary>
	public int ItemValue;
	/// <summary>
	/// Suffix appended to ItemValue on this button's "Value" label.
	/// </summary>
	public string StringValue;
	/// <summary>
	/// When true, clicks and the enter/exit hover effects are ignored; OnMouseOver does not check
	/// it.
	/// </summary>
	public bool Enabled;
	/// <summary>
	/// Which of ButtonUp or ButtonDown is currently shown is the only record of whether the level
	/// is bought; OnMouseDown of this and sibling buttons compares textures to read that state.
	/// </summary>
	public Texture2D ButtonUp;
	public Texture2D ButtonDown;
	public Texture2D Stars_1;
	public Texture2D Stars_2;
	public Texture2D Stars_3;
	public AudioClip AudioEnter;
	public AudioClip AudioDown;
	public bool Item_Life;
	public bool Item_Shield;
	public bool Item_Medical;
	public bool Item_MiniGun;
	public bool Item_CannonCount;
	public bool Item_RPG;
	public bool Item_Plane;
	public Upgrade_Itemes()
	{
		// Default cost of 3 stars and default value of 150.
		Stars = 3;
		ItemValue = 150;
		StringValue = string.Empty;
	}

	public virtual void Start()
	{
		// A Stars value outside 1 to 3 leaves the star icon unchanged.
		if (Stars == 1)
		{
			transform.Find("Stars").guiTexture.texture = Stars_1;
		}
		else if (Stars == 2)
		{
			transform.Find("Stars").guiTexture.texture = Stars_2;
		}
		else if (Stars == 3)
		{
			transform.Find("Stars").guiTexture.texture = Stars_3;
		}
		transform.Find("Value").guiText.text = ItemValue.ToString() + StringValue;
	}

	public virtual void OnMouseDown()
	{
		if (!Enabled)
		{
			// Because && binds tighter than ||, this is three alternatives: L1 toggles only while
			// L2 is unbought, L2 only while L1 is bought and L3 unbought, and L3 only while L2 is
			// bought. Levels are therefore bought in order and unbought in reverse, and a button
			// whose name matches none of these never reacts.
			if (transform.name == transform.parent.name + "_L1" && GameObject.Find(transform.parent.name + "_L2").guiTexture.texture == ((Upgrade_Itemes)GameObject.Find(transform.parent.name + "_L2").GetComponent(typeof(Upgrade_Itemes))).ButtonUp || transform.name == transform.parent.name + "_L2" && GameObject.Find(transform.parent.name + "_L1").guiTexture.texture == ((Upgrade_Itemes)GameObject.Find(transform.parent.name + "_L1").GetComponent(typeof(Upgrade_Itemes))).ButtonDown && GameObject.Find(transform.parent.name + "_L3").guiTexture.texture == ((Upgrade_Itemes)GameObject.Find(transform.parent.name + "_L3").GetComponent(typeof(Upgrade_Itemes))).ButtonUp || transform.name == transform.parent.name + "_L3" && GameObject.Find(transform.parent.name + "_L2").guiTexture.texture == ((Upgrade_Itemes)GameObject.Find(transform.parent.name + "_L2").GetComponent(typeof(Upgrade_Itemes))).ButtonDown)
			{
				// Only buying checks affordability: with AllStars 5 and Stars 3 the purchase goes
				// through and leaves 2, while Stars 3 with AllStars 2 is refused.
				if (guiTexture.texture == ButtonUp && PlayerScript.AllStars - Stars >= 0)
				{
					if (AudioDown != null)
					{
						audio.clip = AudioDown;
						audio.Play();
					}
					guiTexture.texture = ButtonDown;
					// The texture is switched before SelectItem so the state read by other buttons
					// is already updated.
					SelectItem("+");
				}
				else if (guiTexture.texture == ButtonDown)
				{
					guiTexture.texture = ButtonUp;
					SelectItem("-");
					if (AudioDown != null)
					{
						audio.clip = AudioDown;
						audio.Play();
					}
				}
			}
		}
	}

	/// <summary>
	/// Any Operation other than "+" is treated as a refund.
	/// </summary>
	public virtual void SelectItem(string Operation)
	{
		if (Operation == "+")
		{
			PlayerScript.AllStars -= Stars;
		}
		else
		{
			PlayerScript.AllStars += Stars;
		}
		// Each category block follows the same rule: buying sets the stat to this level's
		// ItemValue, and unbuying falls back to the previous level's ItemValue, or for L1 to the
		// base value held by Upgrades_Manager on "GUI_Upgrade". The ordering enforced in
		// OnMouseDown guarantees the previous level is the one still bought.
		if (transform.parent.name == "Life")
		{
			if (Operation == "+")
			{
				PlayerScript.Life = ItemValue;
			}
			else if (transform.name == "Life_L1")
			{
				// Unbuying L1 returns to the starting stat, since no lower level exists.
				PlayerScript.Life = ((Upgrades_Manager)GameObject.Find("GUI_Upgrade").GetComponent(typeof(Upgrades_Manager))).Life;
			}
			else if (transform.name == "Life_L2")
			{
				PlayerScript.Life = ((Upgrade_Itemes)GameObject.Find("Life_L1").GetComponent(typeof(Upgrade_Itemes))).ItemValue;
			}
			else if (transform.name == "Life_L3")
			{
				PlayerScript.Life = ((Upgrade_Itemes)GameObject.Find("Life_L2").GetComponent(typeof(Upgrade_Itemes))).ItemValue;
			}
		}
		if (transform.parent.name == "Shield")
		{
			if (Operation == "+")
			{
				PlayerScript.Armor = ItemValue;
			}
			else if (transform.name == "Shield_L1")
			{
				PlayerScript.Armor = ((Upgrades_Manager)GameObject.Find("GUI_Upgrade").GetComponent(typeof(Upgrades_Manager))).Armor;
			}
			else if (transform.name == "Shield_L2")
			{
				PlayerScript.Armor = ((Upgrade_Itemes)GameObject.Find("Shield_L1").GetComponent(typeof(Upgrade_Itemes))).ItemValue;
			}
			else if (transform.name == "Shield_L3")
			{
				PlayerScript.Armor = ((Upgrade_Itemes)GameObject.Find("Shield_L2").GetComponent(typeof(Upgrade_Itemes))).ItemValue;
			}
		}
		if (transform.parent.name == "Medical")
		{
			if (Operation == "+")
			{
				PlayerScript.Medical = ItemValue;
			}
			else if (transform.name == "Medical_L1")
			{
				PlayerScript.Medical = ((Upgrades_Manager)GameObject.Find("GUI_Upgrade").GetComponent(typeof(Upgrades_Manager))).Medical;
			}
			else if (transform.name == "Medical_L2")
			{
				PlayerScript.Medical = ((Upgrade_Itemes)GameObject.Find("Medical_L1").GetComponent(typeof(Upgrade_Itemes))).ItemValue;
			}
			else if (transform.name == "Medical_L3")
			{
				PlayerScript.Medical = ((Upgrade_Itemes)GameObject.Find("Medical_L2").GetComponent(typeof(Upgrade_Itemes))).ItemValue;
			}
		}
		if (transform.parent.name == "MiniGun")
		{
			if (Operation == "+")
			{
				PlayerScript.MiniGun = ItemValue;
			}
			else if (transform.name == "MiniGun_L1")
			{
				PlayerScript.MiniGun = ((Upgrades_Manager)GameObject.Find("GUI_Upgrade").GetComponent(typeof(Upgrades_Manager))).MiniGun;
			}
			else if (transform.name == "MiniGun_L2")
			{
				PlayerScript.MiniGun = ((Upgrade_Itemes)GameObject.Find("MiniGun_L1").GetComponent(typeof(Upgrade_Itemes))).ItemValue;
			}
			else if (transform.name == "MiniGun_L3")
			{
				PlayerScript.MiniGun = ((Upgrade_Itemes)GameObject.Find("MiniGun_L2").GetComponent(typeof(Upgrade_Itemes))).ItemValue;
			}
		}
		if (transform.parent.name == "Plane")
		{
			if (Operation == "+")
			{
				PlayerScript.AirAttackTime = ItemValue;
			}
			else if (transform.name == "Plane_L1")
			{
				PlayerScript.AirAttackTime = ((Upgrades_Manager)GameObject.Find("GUI_Upgrade").GetComponent(typeof(Upgrades_Manager))).AirAttackTime;
			}
			else if (transform.name == "Plane_L2")
			{
				PlayerScript.AirAttackTime = ((Upgrade_Itemes)GameObject.Find("Plane_L1").GetComponent(typeof(Upgrade_Itemes))).ItemValue;
			}
			else if (transform.name == "Plane_L3")
			{
				PlayerScript.AirAttackTime = ((Upgrade_Itemes)GameObject.Find("Plane_L2").GetComponent(typeof(Upgrade_Itemes))).ItemValue;
			}
		}
		if (transform.parent.name == "RPG")
		{
			if (Operation == "+")
			{
				PlayerScript.RPGBulletsNumber = ItemValue;
			}
			else if (transform.name == "RPG_L1")
			{
				PlayerScript.RPGBulletsNumber = ((Upgrades_Manager)GameObject.Find("GUI_Upgrade").GetComponent(typeof(Upgrades_Manager))).RPGBulletsNumber;
			}
			else if (transform.name == "RPG_L2")
			{
				PlayerScript.RPGBulletsNumber = ((Upgrade_Itemes)GameObject.Find("RPG_L1").GetComponent(typeof(Upgrade_Itemes))).ItemValue;
			}
			else if (transform.name == "RPG_L3")
			{
				PlayerScript.RPGBulletsNumber = ((Upgrade_Itemes)GameObject.Find("RPG_L2").GetComponent(typeof(Upgrade_Itemes))).ItemValue;
			}
		}
		if (transform.parent.name == "CannonCount")
		{
			if (Operation == "+")
			{
				PlayerScript.CannonBulletsNumber = ItemValue;
			}
			else if (transform.name == "CannonCount_L1")
			{
				PlayerScript.CannonBulletsNumber = ((Upgrades_Manager)GameObject.Find("GUI_Upgrade").GetComponent(typeof(Upgrades_Manager))).CannonBulletsNumber;
			}
			else if (transform.name == "CannonCount_L2")
			{
				PlayerScript.CannonBulletsNumber = ((Upgrade_Itemes)GameObject.Find("CannonCount_L1").GetComponent(typeof(Upgrade_Itemes))).ItemValue;
			}
			else if (transform.name == "CannonCount_L3")
			{
				PlayerScript.CannonBulletsNumber = ((Upgrade_Itemes)GameObject.Find("CannonCount_L2").GetComponent(typeof(Upgrade_Itemes))).ItemValue;
			}
		}
		// Every category's _L0 label is rewritten, not just this one, so all displays stay in step
		// with PlayerScript.
		GameObject.Find("Life_L0").transform.Find("Value").guiText.text = PlayerScript.Life.ToString();
		GameObject.Find("Shield_L0").transform.Find("Value").guiText.text = PlayerScript.Armor.ToString();
		// Medical is shown with a "+" suffix and the plane time with "sec".
		GameObject.Find("Medical_L0").transform.Find("Value").guiText.text = PlayerScript.Medical.ToString() + "+";
		GameObject.Find("MiniGun_L0").transform.Find("Value").guiText.text = PlayerScript.MiniGun.ToString();
		GameObject.Find("Plane_L0").transform.Find("Value").guiText.text = PlayerScript.AirAttackTime.ToString() + "sec";
		GameObject.Find("RPG_L0").transform.Find("Value").guiText.text = PlayerScript.RPGBulletsNumber.ToString();
		GameObject.Find("CannonCount_L0").transform.Find("Value").guiText.text = PlayerScript.CannonBulletsNumber.ToString();
		GameObject.Find("StarsCount").guiText.text = PlayerScript.AllStars.ToString();
	}

	/// <summary>
	/// Called every frame while the pointer is over the button, so alpha climbs 0.05 per frame from
	/// the 0 set by OnMouseExit, reaching about 0.5 after roughly ten frames and then stopping.
	/// </summary>
	public virtual void OnMouseOver()
	{
		if (GameObject.Find("Hints_window").guiTexture.color.a < 0.5f)
		{
			Color tmp = GameObject.Find("Hints_window").guiTexture.color;
			tmp.a += 0.05f;
			GameObject.Find("Hints_window").guiTexture.color = tmp;
		}
	}

	public virtual void OnMouseEnter()
	{
		if (!Enabled)
		{
			if (AudioEnter != null)
			{
				audio.clip = AudioEnter;
				audio.Play();
			}
			// The hint is placed in the same screen coordinates as the button, with x taken from
			// the parent and grandparent positions.
			float HintX;
			float HintY;
			Color itemColor = guiTexture.color;
			// A lighter gray than the 0.5 that OnMouseExit restores, marking the hovered button.
			itemColor.r = 0.6f;
			itemColor.g = 0.6f;
			itemColor.b = 0.6f;
			guiTexture.color = itemColor;
			HintX = transform.parent.position.x + transform.parent.parent.position.x - 0.01f;
			HintY = transform.position.y + 0.11f;
			// Nudges the hint back from the screen edges: a parent at x 0.95 with a grandparent at
			// 0 gives 0.94, shifted to 0.87.
			if (transform.parent.position.x > 0.9f)
			{
				HintX -= 0.07f;
			}
			else if (transform.parent.position.x < 0.2f)
			{
				HintX += 0.05f;
			}
			// Buttons near the top get the hint placed 0.35 below them instead of 0.11 above.
			if (transform.position.y > 0.85f)
			{
				HintY -= 0.35f;
			}
			// A parent name outside these categories keeps whatever hint texture was loaded last.
			if (transform.parent.name == "CannonCount")
			{
				GameObject.Find("Hints_window").guiTexture.texture = (Texture2D)Resources.Load("Upgrade_Hints/Hint_cannon", typeof(Texture2D));
			}
			else if (transform.parent.name == "Life")
			{
				GameObject.Find("Hints_window").guiTexture.texture = (Texture2D)Resources.Load("Upgrade_Hints/Hint_life", typeof(Texture2D));
			}
			else if (transform.parent.name == "Medical")
			{
				GameObject.Find("Hints_window").guiTexture.texture = (Texture2D)Resources.Load("Upgrade_Hints/Hint_medical", typeof(Texture2D));
			}
			else if (transform.parent.name == "MiniGun")
			{
				GameObject.Find("Hints_window").guiTexture.texture = (Texture2D)Resources.Load("Upgrade_Hints/Hint_minigun", typeof(Texture2D));
			}
			else if (transform.parent.name == "Plane")
			{
				GameObject.Find("Hints_window").guiTexture.texture = (Texture2D)Resources.Load("Upgrade_Hints/Hint_plane", typeof(Texture2D));
			}
			else if (transform.parent.name == "RPG")
			{
				GameObject.Find("Hints_window").guiTexture.texture = (Texture2D)Resources.Load("Upgrade_Hints/Hint_rpg", typeof(Texture2D));
			}
			else if (transform.parent.name == "Shield")
			{
				GameObject.Find("Hints_window").guiTexture.texture = (Texture2D)Resources.Load("Upgrade_Hints/Hint_shield", typeof(Texture2D));
			}
			Vector3 hintPosition = GameObject.Find("Hints_window").guiTexture.transform.position;
			hintPosition.x = HintX;
			hintPosition.y = HintY;
			GameObject.Find("Hints_window").guiTexture.transform.position = hintPosition;
			// The hint is enabled here but its alpha stays as OnMouseExit left it, so it becomes
			// visible through the OnMouseOver fade.
			GameObject.Find("Hints_window").guiTexture.enabled = true;
		}
	}

	public virtual void OnMouseExit()
	{
		if (!Enabled)
		{
			Color itemColor = guiTexture.color;
			itemColor.r = 0.5f;
			itemColor.g = 0.5f;
			itemColor.b = 0.5f;
			guiTexture.color = itemColor;
			// Alpha is reset to 0 so the next hover starts the fade from nothing.
			GameObject.Find("Hints_window").guiTexture.enabled = false;
			Color hintColor = GameObject.Find("Hints_window").guiTexture.color;
			hintColor.a = 0f;
			GameObject.Find("Hints_window").guiTexture.color = hintColor;
		}
	}
}
