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
	
	public virtual void ChangeWeapons ()
	{
		((SwitchWeapons)(this.transform.parent.GetComponent(typeof(SwitchWeapons)))).SelectWeapon(0);
		((SwitchWeapons)(this.transform.parent.GetComponent(typeof(SwitchWeapons)))).ResetOptions();
	}
	
	public virtual void Main ()
	{
	}
}
