/*
 * Runs the targeting view for an air strike. Each frame it pauses the game and moves
 * "Attack_Target" to the point under the mouse, as seen from "Camera_Plane" within 5000 units. A
 * left click spawns Air_Plane at Spot and raises PlayerScript.AirAttackStart. It also empties the
 * "ActiveProgress" bar, starts the recharge count on the parent's PlayerScript and hands control
 * back through ChangeWeapons.
 */
using UnityEngine;

public class Air_Attack : MonoBehaviour {
	
	public Transform Spot;
	public Transform Air_Plane;
	private int Distance;
	public int AttacksNumber;
	public int ShootNumber;
	public Air_Attack() {
		this.Distance = 5000;
	}
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		RaycastHit hit;
		Rect pixelInset;
		// The plane view keeps the game paused; leaving it (ResetOptions) resumes it.
		GamePlay.StopGame = true;
		// If the ray hits nothing, the target stays at its last position.
		if(Physics.Raycast(GameObject.Find("Camera_Plane").camera.ScreenPointToRay(Input.mousePosition), out hit, this.Distance)) {
			GameObject.Find("Attack_Target").transform.position = hit.point;
		}
		if(Input.GetMouseButtonDown(0)) {
			UnityEngine.Object.Instantiate(this.Air_Plane, this.Spot.position, this.Spot.rotation);
			PlayerScript.AirAttackStart = true;
			pixelInset = GameObject.Find("ActiveProgress").guiTexture.pixelInset;
			pixelInset.height = 0;
			GameObject.Find("ActiveProgress").guiTexture.pixelInset = pixelInset;
			((PlayerScript)(this.transform.parent.GetComponent(typeof(PlayerScript)))).ActiveAirAttack();
			this.ChangeWeapons();
		}
	}
	
	/// <summary>
	/// Both calls reach the SwitchWeapons component on the parent, and slot 0 is selected before
	/// the options are reset.
	/// </summary>
	public virtual void ChangeWeapons ()
	{
		((SwitchWeapons)(this.transform.parent.GetComponent(typeof(SwitchWeapons)))).SelectWeapon(0);
		((SwitchWeapons)(this.transform.parent.GetComponent(typeof(SwitchWeapons)))).ResetOptions();
	}
}
