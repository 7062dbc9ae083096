/*
 * Serializable data only: four audio clips, all null until assigned.
 */
using UnityEngine;

[System.Serializable]
public class Button_Sounds
{
    
    public AudioClip Mouse_Enter;
    
    public AudioClip Mouse_Exit;
    
    public AudioClip Mouse_Down;
    
    public AudioClip Mouse_Up;
}
