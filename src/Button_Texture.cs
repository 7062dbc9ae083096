/*
 * Serializable data only: four textures and one flag, with no defaults or logic.
 */
using UnityEngine;

[System.Serializable]
public class Button_Texture
{
    
    public Texture2D MouseEnter;
    
    public Texture2D MouseExit;
    
    public bool AllowDown;
    
    public Texture2D MouseDown;
    
    public Texture2D MouseUp;
}
