using UnityEngine;

/// <summary>
/// MaxScale caps the growth; ScaledValue is the step per change.
/// </summary>
[System.Serializable]
public class Scale_Button
{
    
    public bool Scale;
    
    public float MaxScale = 0.1f;
    
    public float ScaledValue = 0.005f;
}
