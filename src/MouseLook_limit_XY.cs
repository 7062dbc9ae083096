/*
 * Turns its transform with the mouse: yaw and pitch together, yaw only or pitch only, depending on
 * axes. This works only while the game is not stopped or the scene is "MainMenu". Yaw is read back
 * from localEulerAngles each frame and clamped, while pitch accumulates in rotationY within
 * -60..60. Start freezes any rigidbody's rotation so physics does not fight these turns.
 */
using UnityEngine;

public class MouseLook_limit_XY : MonoBehaviour {
	
	public RotationAxes axes;
	public float sensitivityX;
	public float sensitivityY;
	public float minimumX;
	public float maximumX;
	public float minimumY;
	public float maximumY;
	public float rotationY;
    public MouseLook_limit_XY() {
        this.axes = RotationAxes.MouseXAndY;
        this.sensitivityX = 15;
        this.sensitivityY = 15;
        this.minimumX = -360;
        this.maximumX = 360;
        this.minimumY = -60;
        this.maximumY = 60;
    }
	
	public virtual void Update ()
	{
		float rotationX = 0;
		if(!GamePlay.StopGame || Application.loadedLevelName == "MainMenu") {
			if(this.axes == RotationAxes.MouseXAndY) {
				// localEulerAngles.y lies in 0..360, so the clamp only bites at the top. For
				// example, 350 plus a 20-degree move gives 370, which is held at 360.
				rotationX  = this.transform.localEulerAngles.y + (Input.GetAxis("Mouse X") * this.sensitivityX);
				rotationX  = Mathf.Clamp(rotationX, this.minimumX, this.maximumX);
				this.rotationY += Input.GetAxis("Mouse Y") * this.sensitivityY;
				this.rotationY = Mathf.Clamp(rotationY, this.minimumY, this.maximumY);
				// Pitch is negated, so moving the mouse up tilts the view up. Roll is always reset
				// to 0.
				this.transform.localEulerAngles = new Vector3(-this.rotationY, rotationX, 0);
			}
			else {
				if(this.axes == RotationAxes.MouseX) {
					rotationX = this.transform.localEulerAngles.y + (Input.GetAxis("Mouse X") * this.sensitivityX);
					rotationX = Mathf.Clamp(rotationX, this.minimumX, this.maximumX);
					this.transform.localEulerAngles = new Vector3(0, rotationX, 0);
				}
				else {
					this.rotationY += Input.GetAxis("Mouse Y") * this.sensitivityY;
					this.rotationY = Mathf.Clamp(rotationY, this.minimumY, this.maximumY);
					// Pitch-only mode keeps the current yaw and only rewrites x.
					this.transform.localEulerAngles = new Vector3(-this.rotationY, this.transform.localEulerAngles.y, 0);
				}
			}
		}
	}
	
	public virtual void Start ()
	{
		if(this.rigidbody) {
			this.rigidbody.freezeRotation = true;
		}
	}
}
