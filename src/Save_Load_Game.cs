/*
 * Copies PlayerScript's static progress to and from PlayerPrefs under fixed keys. NewSaveData
 * writes the same starting values PlayerScript's fields are initialized with, and SaveData writes
 * the current statics. LoadData reads them back, mapping "LevelStars1" through "LevelStars10" to
 * LevelStars[1] through LevelStars[10]. The RPG and Cannon damage values are neither written nor
 * read.
 */
using UnityEngine;

public class Save_Load_Game : MonoBehaviour {
	
	public virtual void Start () {
	
	}
	public virtual void NewSaveData ()
	{
		PlayerPrefs.SetInt("Life",100);
		PlayerPrefs.SetInt("Armor",50);
		PlayerPrefs.SetInt("Medical",25);
		PlayerPrefs.SetInt("AllStars",0);
		PlayerPrefs.SetInt("AllScore",0);
		PlayerPrefs.SetInt("MiniGun",3);
		PlayerPrefs.SetInt("RPGBulletsNumber",3);
		PlayerPrefs.SetInt("CannonBulletsNumber",20);
		PlayerPrefs.SetInt("AirAttackTime",120);
		PlayerPrefs.SetInt("OpendLevel_Number",1);
		for(int i = 1; i <= 10; i++) {
		PlayerPrefs.SetInt("LevelStars" + i,0);
		}
	}
 	public virtual void SaveData ()
	{
		PlayerPrefs.SetInt("Life",PlayerScript.Life);
		PlayerPrefs.SetInt("Armor",PlayerScript.Armor);
		PlayerPrefs.SetInt("Medical",PlayerScript.Medical);
		PlayerPrefs.SetInt("AllStars",PlayerScript.AllStars);
		PlayerPrefs.SetInt("AllScore",PlayerScript.AllScore);
		PlayerPrefs.SetInt("MiniGun",PlayerScript.MiniGun);
		PlayerPrefs.SetInt("RPGBulletsNumber",PlayerScript.RPGBulletsNumber);
		PlayerPrefs.SetInt("CannonBulletsNumber",PlayerScript.CannonBulletsNumber);
		PlayerPrefs.SetInt("AirAttackTime",PlayerScript.AirAttackTime);
		PlayerPrefs.SetInt("OpendLevel_Number",PlayerScript.OpendLevel_Number);
		for(int i = 1; i <= 10; i++) {
		// SaveData reads LevelStars[1] through [10] and casts each entry to int.
		PlayerPrefs.SetInt("LevelStars" + i , (int)(PlayerScript.LevelStars[i]));
		}
	}
 	public virtual void LoadData ()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key. Loading before any save therefore sets
		// Life to 0, and PlayerScript.Update then starts the death sequence.
		PlayerScript.Life = PlayerPrefs.GetInt("Life");
		PlayerScript.Armor = PlayerPrefs.GetInt("Armor");
		PlayerScript.Medical = PlayerPrefs.GetInt("Medical");
		PlayerScript.AllStars = PlayerPrefs.GetInt("AllStars");
		PlayerScript.AllScore = PlayerPrefs.GetInt("AllScore");
		PlayerScript.MiniGun = PlayerPrefs.GetInt("MiniGun");
		PlayerScript.RPGBulletsNumber = PlayerPrefs.GetInt("RPGBulletsNumber");
		PlayerScript.CannonBulletsNumber = PlayerPrefs.GetInt("CannonBulletsNumber");
		PlayerScript.AirAttackTime = PlayerPrefs.GetInt("AirAttackTime");
		PlayerScript.OpendLevel_Number = PlayerPrefs.GetInt("OpendLevel_Number");
		for(int i = 1; i <= 10; i++) {
		PlayerScript.LevelStars[i] = PlayerPrefs.GetInt("LevelStars" + i);
		}
	}
}
