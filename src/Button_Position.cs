/*
 * Serializable data only: a flag and a float Y defaulting to 0.005.
 */
using UnityEngine;

[System.Serializable]
public class Button_Position
{
    
    public bool ChangePosition;
    
    public float Y = 0.005f;
}
