/*
 * Drives the upgrade screen: it sizes the menu backgrounds to the screen, triggers a data load,
 * mirrors the player's stats into fields and on-screen labels, and unlocks stage buttons. Unity
 * runs Awake before Start, so LoadData on the GUI_Upgrade object has returned before Start reads
 * PlayerScript's static values. LoadValues marks each upgrade tier the player has already reached.
 * Start hides the system cursor, and Update moves a texture-based cursor with the mouse instead.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Upgrades_Manager : MonoBehaviour {
	/// <summary>
	/// These are snapshots of PlayerScript's statics taken in Start; nothing in this class writes
	/// them back to PlayerScript.
	/// </summary>
	public int Life;
	public int Armor;
	public int Medical;
	public int AllStars;
	public int MiniGun;
	public int RPGBulletsNumber;
	public int CannonBulletsNumber;
	public int AirAttackTime;
	/// <summary>
	/// Highest unlocked stage; it stays 1 only until Start replaces it with
	/// PlayerScript.OpendLevel_Number.
	/// </summary>
	public int Level_Number = 1;

	public virtual void Awake() {
		// pixelInset is a Rect struct, so each edit copies it, changes one field and assigns it
		// back; changing the copy alone would not resize the texture.
		var menuWidthInset = GameObject.Find("MainMenu_Background").guiTexture.pixelInset;
		menuWidthInset.width = Screen.width;
		GameObject.Find("MainMenu_Background").guiTexture.pixelInset = menuWidthInset;
		var menuHeightInset = GameObject.Find("MainMenu_Background").guiTexture.pixelInset;
		menuHeightInset.height = Screen.height;
		GameObject.Find("MainMenu_Background").guiTexture.pixelInset = menuHeightInset;
		var backgroundWidthInset = GameObject.Find("Upgrade_Background").guiTexture.pixelInset;
		backgroundWidthInset.width = Screen.width;
		GameObject.Find("Upgrade_Background").guiTexture.pixelInset = backgroundWidthInset;
		var backgroundHeightInset = GameObject.Find("Upgrade_Background").guiTexture.pixelInset;
		backgroundHeightInset.height = Screen.height;
		GameObject.Find("Upgrade_Background").guiTexture.pixelInset = backgroundHeightInset;
		// Upgrade_Color is stretched horizontally only and keeps its authored height.
		var colorWidthInset = GameObject.Find("Upgrade_Color").guiTexture.pixelInset;
		colorWidthInset.width = Screen.width;
		GameObject.Find("Upgrade_Color").guiTexture.pixelInset = colorWidthInset;
		((Save_Load_Game)GameObject.Find("GUI_Upgrade").GetComponent(typeof(Save_Load_Game))).LoadData();
	}

	public virtual void Start() {
		Screen.showCursor = false;
		Life = PlayerScript.Life;
		Armor = PlayerScript.Armor;
		Medical = PlayerScript.Medical;
		Level_Number = PlayerScript.OpendLevel_Number;
		MiniGun = PlayerScript.MiniGun;
		RPGBulletsNumber = PlayerScript.RPGBulletsNumber;
		CannonBulletsNumber = PlayerScript.CannonBulletsNumber;
		AirAttackTime = PlayerScript.AirAttackTime;
		(GameObject.Find("Life_L0").transform.Find("Value")).guiText.text = PlayerScript.Life.ToString();
		(GameObject.Find("Medical_L0").transform.Find("Value")).guiText.text = PlayerScript.Medical.ToString() + "+";
		(GameObject.Find("MiniGun_L0").transform.Find("Value")).guiText.text = PlayerScript.MiniGun.ToString();
		(GameObject.Find("CannonCount_L0").transform.Find("Value")).guiText.text = PlayerScript.CannonBulletsNumber.ToString();
		(GameObject.Find("Plane_L0").transform.Find("Value")).guiText.text = PlayerScript.AirAttackTime.ToString() + "sec";
		(GameObject.Find("RPG_L0").transform.Find("Value")).guiText.text = PlayerScript.RPGBulletsNumber.ToString();
		(GameObject.Find("Shield_L0").transform.Find("Value")).guiText.text = PlayerScript.Armor.ToString();
		// The labels read PlayerScript directly rather than the copied fields. AllStars is shown
		// here but, unlike the other stats, is not copied into a field.
		GameObject.Find("StarsCount").guiText.text = PlayerScript.AllStars.ToString();
		// The stage count comes from the children of Sages_Levels, but each Stage_N is looked up
		// by global name. With Level_Number 2 and four children, Stage_1 and Stage_2 get alpha 0.5
		// with Enabled set, and Stage_3 and Stage_4 get alpha 0.25 with Enabled cleared.
		for (int stage = 1; stage <= GameObject.Find("Sages_Levels").transform.childCount; stage++) {
			if (stage <= Level_Number) {
				// Color is also a struct, so it uses the same copy, modify and assign pattern.
				Color color = GameObject.Find("Stage_" + stage).guiTexture.color;
				color.a = 0.5f;
				GameObject.Find("Stage_" + stage).guiTexture.color = color;
				((Stages_Buttons)GameObject.Find("Stage_" + stage).GetComponent(typeof(Stages_Buttons))).Enabled = true;
			} else {
				Color color = GameObject.Find("Stage_" + stage).guiTexture.color;
				color.a = 0.25f;
				GameObject.Find("Stage_" + stage).guiTexture.color = color;
				((Stages_Buttons)GameObject.Find("Stage_" + stage).GetComponent(typeof(Stages_Buttons))).Enabled = false;
			}
		}
	}

	public virtual void LoadValues() {
		// Tiers 1 to 3 are checked independently, so every tier whose ItemValue the stat meets is
		// marked. For example, Life 150 against ItemValues 100, 200 and 300 marks only Life_L1.
		// Tiers that are not met are left as they are and are never reset here.
		for (int level = 1; level <= 3; level++) {
			if (PlayerScript.Life >= ((Upgrade_Itemes)GameObject.Find("Life_L" + level).GetComponent(typeof(Upgrade_Itemes))).ItemValue) {
				((Upgrade_Itemes)GameObject.Find("Life_L" + level).GetComponent(typeof(Upgrade_Itemes))).Enabled = true;
				GameObject.Find("Life_L" + level).guiTexture.texture = ((Upgrade_Itemes)GameObject.Find("Life_L" + level).GetComponent(typeof(Upgrade_Itemes))).ButtonDown;
			}
			if (PlayerScript.Armor >= ((Upgrade_Itemes)GameObject.Find("Shield_L" + level).GetComponent(typeof(Upgrade_Itemes))).ItemValue) {
				((Upgrade_Itemes)GameObject.Find("Shield_L" + level).GetComponent(typeof(Upgrade_Itemes))).Enabled = true;
				GameObject.Find("Shield_L" + level).guiTexture.texture = ((Upgrade_Itemes)GameObject.Find("Shield_L" + level).GetComponent(typeof(Upgrade_Itemes))).ButtonDown;
			}
			if (PlayerScript.Medical >= ((Upgrade_Itemes)GameObject.Find("Medical_L" + level).GetComponent(typeof(Upgrade_Itemes))).ItemValue) {
				((Upgrade_Itemes)GameObject.Find("Medical_L" + level).GetComponent(typeof(Upgrade_Itemes))).Enabled = true;
				GameObject.Find("Medical_L" + level).guiTexture.texture = ((Upgrade_Itemes)GameObject.Find("Medical_L" + level).GetComponent(typeof(Upgrade_Itemes))).ButtonDown;
			}
			if (PlayerScript.MiniGun >= ((Upgrade_Itemes)GameObject.Find("MiniGun_L" + level).GetComponent(typeof(Upgrade_Itemes))).ItemValue) {
				((Upgrade_Itemes)GameObject.Find("MiniGun_L" + level).GetComponent(typeof(Upgrade_Itemes))).Enabled = true;
				GameObject.Find("MiniGun_L" + level).guiTexture.texture = ((Upgrade_Itemes)GameObject.Find("MiniGun_L" + level).GetComponent(typeof(Upgrade_Itemes))).ButtonDown;
			}
			if (PlayerScript.RPGBulletsNumber >= ((Upgrade_Itemes)GameObject.Find("RPG_L" + level).GetComponent(typeof(Upgrade_Itemes))).ItemValue) {
				((Upgrade_Itemes)GameObject.Find("RPG_L" + level).GetComponent(typeof(Upgrade_Itemes))).Enabled = true;
				GameObject.Find("RPG_L" + level).guiTexture.texture = ((Upgrade_Itemes)GameObject.Find("RPG_L" + level).GetComponent(typeof(Upgrade_Itemes))).ButtonDown;
			}
			if (PlayerScript.CannonBulletsNumber >= ((Upgrade_Itemes)GameObject.Find("CannonCount_L" + level).GetComponent(typeof(Upgrade_Itemes))).ItemValue) {
				((Upgrade_Itemes)GameObject.Find("CannonCount_L" + level).GetComponent(typeof(Upgrade_Itemes))).Enabled = true;
				GameObject.Find("CannonCount_L" + level).guiTexture.texture = ((Upgrade_Itemes)GameObject.Find("CannonCount_L" + level).GetComponent(typeof(Upgrade_Itemes))).ButtonDown;
			}
			// The comparison is reversed here: a plane tier counts as reached when AirAttackTime
			// is at or below its ItemValue.
			if (PlayerScript.AirAttackTime <= ((Upgrade_Itemes)GameObject.Find("Plane_L" + level).GetComponent(typeof(Upgrade_Itemes))).ItemValue) {
				((Upgrade_Itemes)GameObject.Find("Plane_L" + level).GetComponent(typeof(Upgrade_Itemes))).Enabled = true;
				GameObject.Find("Plane_L" + level).guiTexture.texture = ((Upgrade_Itemes)GameObject.Find("Plane_L" + level).GetComponent(typeof(Upgrade_Itemes))).ButtonDown;
			}
		}
	}

	public virtual void Update() {
		// While the MouseCursor texture is enabled, its inset follows the mouse, offset 8 pixels
		// right and 2 pixels up.
		if (GameObject.Find("MouseCursor").guiTexture.enabled) {
			Rect insetX = GameObject.Find("MouseCursor").guiTexture.pixelInset;
			insetX.x = Input.mousePosition.x + 8;
			GameObject.Find("MouseCursor").guiTexture.pixelInset = insetX;
			Rect insetY = GameObject.Find("MouseCursor").guiTexture.pixelInset;
			insetY.y = Input.mousePosition.y + 2;
			GameObject.Find("MouseCursor").guiTexture.pixelInset = insetY;
		}
	}
}
