/*
 * Serializable data only: a flag and three color channels, each defaulting to 0.6.
 */
using UnityEngine;

[System.Serializable]
public class Change_Colors
{
    public bool Change;
    public float R = 0.6f;
    public float G = 0.6f;
    public float B = 0.6f;
}
