/*
 * Holds the player's progress and combat values in static fields shared across scripts and scenes,
 * which Save_Load_Game copies to and from PlayerPrefs. The instance runs three loops.
 * ActiveAirAttack starts a once-per-second CountToActivate that refills the "ActiveProgress" bar.
 * GetBulletDamage splits damage between armor and life and starts a short camera shake through
 * GetHitted and Noise. Update plays the death sequence when Life reaches zero, stepping through
 * DieSteps across frames.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	
	[System.NonSerialized]
	public static int Life = 100;
	[System.NonSerialized]
	public static int Armor = 50;
	[System.NonSerialized]
	public static int Medical = 25;
	[System.NonSerialized]
	public static int AllStars = 0;
	[System.NonSerialized]
	public static int AllScore = 0;
	[System.NonSerialized]
	public static bool AirAttackStart = false;
	[System.NonSerialized]
	public static bool GetHitted = false;
	[System.NonSerialized]
	public static int MiniGun = 3;
	[System.NonSerialized]
	public static int RPG = 60;
	[System.NonSerialized]
	public static int RPGBulletsNumber = 3;
	[System.NonSerialized]
	public static int Cannon = 15;
	[System.NonSerialized]
	public static int CannonBulletsNumber = 20;
	[System.NonSerialized]
	public static int AirAttackTime = 120;
	public int SoildersKilled;
	public int CarsKilled;
	public int TanksKilled;
	public int AirplanesKilled;
	public int ShipsKilled;
	public int BoatsKilled;
	public int Stars;
	public int Score;
	[System.NonSerialized]
	public static UnityScript.Lang.Array LevelStars = new UnityScript.Lang.Array();
	[System.NonSerialized]
    public static int OpendLevel_Number = 1;
	/// <summary>
	/// This counts the seconds elapsed in the current recharge.
	/// </summary>
	public int CurrentTimeForNextAttack;
	private float IncreaseHeight;
	/// <summary>
	/// 0 means death handling has not started, 1 means the windows are fading in and 2 means the
	/// fade is done.
	/// </summary>
	private int DieSteps;
	public float NoiseTime;
	
	public virtual void Awake ()
	{
	}
	
	public virtual void Start ()
	{
		this.DieSteps = 0;
		((SwitchWeapons)(this.transform.GetComponent(typeof(SwitchWeapons)))).SelectWeapon(0);
	}
	
	public virtual void ActiveAirAttack ()
	{
		// The method is invoked by its name string, once per second.
		this.InvokeRepeating("CountToActivate", 0, 1);
		this.CurrentTimeForNextAttack = 0;
	}
	
	public virtual void CountToActivate ()
	{
		Rect pixelInset;
		if(this.CurrentTimeForNextAttack < PlayerScript.AirAttackTime) {
			this.CurrentTimeForNextAttack++;
			// Each step is sized so the bar reaches about 75 pixels when the count reaches
			// AirAttackTime: 120×0.625=75, 90×0.83≈74.7, 60×1.25=75 and 30×2.5=75. Any other time
			// keeps the previous step.
			if(PlayerScript.AirAttackTime == 120) {
				this.IncreaseHeight = 0.625f;
			}
			else {
				if(PlayerScript.AirAttackTime == 90) {
					this.IncreaseHeight = 0.83f;
				}
				else {
					if(PlayerScript.AirAttackTime == 60) {
						this.IncreaseHeight = 1.25f;
					}
					else {
						if(PlayerScript.AirAttackTime == 30) {
							this.IncreaseHeight = 2.5f;
						}
					}
				}
			}
			// The bar is not grown once it is 75 pixels or taller.
			if(!(GameObject.Find("ActiveProgress").guiTexture.pixelInset.height >= 75)) {
				pixelInset = GameObject.Find("ActiveProgress").guiTexture.pixelInset;
				pixelInset.height += this.IncreaseHeight;
				GameObject.Find("ActiveProgress").guiTexture.pixelInset = pixelInset;
			}
		}
		else {
			// The tick after the count reaches AirAttackTime ends the recharge and stops the
			// repeating call.
			this.CurrentTimeForNextAttack = 0;
			PlayerScript.AirAttackStart = false;
			this.CancelInvoke("CountToActivate");
		}
	}
	
	public virtual void Update ()
	{
		Color color;
		if(PlayerScript.Life <= 0) {
			// The first frame of death pauses the game, frees the cursor and shows the four death
			// textures at alpha 0.
			if(this.DieSteps == 0) {
				GamePlay.StopGame = true;
				Screen.lockCursor = false;
				GameObject.Find("MouseCursor").guiTexture.enabled = true;
				GameObject.Find("Died_window").audio.Play();
				color = GameObject.Find("Died_window").guiTexture.color;
				color.a = 0;
				GameObject.Find("Died_window").guiTexture.color = color;
				color = GameObject.Find("PauseBlackScreen_Died").guiTexture.color;
				color.a = 0;
				GameObject.Find("PauseBlackScreen_Died").guiTexture.color = color;
				color = GameObject.Find("Upgrade_Level_Died").guiTexture.color;
				color.a = 0;
				GameObject.Find("Upgrade_Level_Died").guiTexture.color = color;
				color = GameObject.Find("Repeat_Level_Died").guiTexture.color;
				color.a = 0;
				GameObject.Find("Repeat_Level_Died").guiTexture.color = color;
				GameObject.Find("Died_window").guiTexture.enabled = true;
				GameObject.Find("PauseBlackScreen_Died").guiTexture.enabled = true;
				GameObject.Find("Upgrade_Level_Died").guiTexture.enabled = true;
				GameObject.Find("Repeat_Level_Died").guiTexture.enabled = true;
				this.DieSteps = 1;
			}
			else {
				if(this.DieSteps == 1) {
					// Only Died_window's alpha is tested, since all four start at 0 and rise
					// together. Rising 0.05 per frame, they reach 0.5 after about ten frames.
					if(!(GameObject.Find("Died_window").guiTexture.color.a >= 0.5f)) {
						color = GameObject.Find("Died_window").guiTexture.color;
						color.a += 0.05f;
						GameObject.Find("Died_window").guiTexture.color = color;
						color = GameObject.Find("PauseBlackScreen_Died").guiTexture.color;
						color.a += 0.05f;
						GameObject.Find("PauseBlackScreen_Died").guiTexture.color = color;
						color = GameObject.Find("Upgrade_Level_Died").guiTexture.color;
						color.a += 0.05f;
						GameObject.Find("Upgrade_Level_Died").guiTexture.color = color;
						color = GameObject.Find("Repeat_Level_Died").guiTexture.color;
						color.a += 0.05f;
						GameObject.Find("Repeat_Level_Died").guiTexture.color = color;
					}
					else {
						this.DieSteps = 2;
					}
				}
			}
		}
		if(PlayerScript.GetHitted) {
			// Noise runs every frame until the 0.3-second shake window expires.
			this.Noise();
		}
	}
	
	public virtual void GetBulletDamage (float damage)
	{
		float allPerForce;
		if(PlayerScript.Life > 0) {
			// if you has the armor
			if(PlayerScript.Armor > 0) {
				// With armor, the player takes a third of the damage and armor loses two thirds.
				// For example, 30 damage costs 20 armor and 10 life. Armor only needs to be above
				// 0, so with 5 armor a 30-point hit still costs just 10 life, and armor is then
				// clamped to 0.
				allPerForce = damage / 3;
				PlayerScript.Armor = (int)(PlayerScript.Armor - (allPerForce * 2));
				damage = allPerForce;
			}
			// The int cast truncates. For example, 4 damage against armor leaves life at
			// 100−1.33≈98.67, which becomes 98.
			PlayerScript.Life = (int)(PlayerScript.Life - damage);
			if(PlayerScript.Life < 0) {
				PlayerScript.Life = 0;
			}
			if(PlayerScript.Armor < 0) {
				PlayerScript.Armor = 0;
			}
			GameObject.Find("PlayerHealth").guiText.text = (PlayerScript.Life).ToString();
			GameObject.Find("PlayerArmor").guiText.text = (PlayerScript.Armor).ToString();
			PlayerScript.GetHitted = true;
			// Each hit restarts the 0.3-second shake window.
			this.NoiseTime = Time.time + 0.3f;
		}
	}
	
	public virtual void Noise ()
	{
		int randomx;
		Vector3 localPosition;
		int randomz;
		if(!(Time.time > this.NoiseTime)) {
			// Random.Range with ints excludes the maximum, so x and z jump between 0 and 4. These
			// values overwrite the camera's local position rather than offsetting it.
			randomx = UnityEngine.Random.Range(0 , 5);
			localPosition = GameObject.Find("PlayerCamera").transform.localPosition;
			localPosition.x = randomx;
			GameObject.Find("PlayerCamera").transform.localPosition = localPosition;
			randomz = UnityEngine.Random.Range(0 , 5);
			localPosition = GameObject.Find("PlayerCamera").transform.localPosition;
			localPosition.z = randomz;
			GameObject.Find("PlayerCamera").transform.localPosition = localPosition;
		}
		else {
			PlayerScript.GetHitted = false;
			localPosition = GameObject.Find("PlayerCamera").transform.localPosition;
			localPosition.x = 0;
			GameObject.Find("PlayerCamera").transform.localPosition = localPosition;
			localPosition = GameObject.Find("PlayerCamera").transform.localPosition;
			localPosition.z = 0;
			GameObject.Find("PlayerCamera").transform.localPosition = localPosition;
		}
	}
}
