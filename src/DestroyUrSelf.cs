/*
 * Removes its GameObject DestroyTime seconds after Awake, 3 by default, by calling Destroy through
 * Invoke.
 */
using UnityEngine;

[System.Serializable]
public class DestroyUrSelf: MonoBehaviour {
    
    public float DestroyTime;

    public DestroyUrSelf()
    {
        DestroyTime = 3;
    }

    public virtual void Awake()
    {
        Invoke("Destroy", DestroyTime);
    }

    public virtual void Destroy()
    {
        Destroy(gameObject);
    }
}
