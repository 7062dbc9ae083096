/*
 * Pushes the attached Rigidbody once along its local down direction with force GravityForce, 0.2
 * seconds after Start.
 */
using UnityEngine;

[System.Serializable]
public class Gravity: MonoBehaviour {
    
    public int GravityForce;

    public Gravity()
    {
        GravityForce = 150;
    }

    public virtual void Start()
    {
        Invoke("GravityStart", 0.2f);
    }

    public virtual void GravityStart()
    {
        rigidbody.AddForce(-transform.up * GravityForce);
    }
}
