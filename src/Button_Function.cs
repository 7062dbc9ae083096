/*
 * Serializable data with no logic: sixteen boolean flags, a LoadLevel string defaulting to Level_1
 * and a background texture, all public so Unity serializes them inside a component.
 */
using UnityEngine;

[System.Serializable]
public class Button_Function
{
    
    public bool Music;
    
    public bool StartGame;
    
    public string LoadLevel = "Level_1";
    
    public bool About;
    
    public bool Credits;
    
    public bool Explain;
    
    public bool Exit;
    
    public bool BackToMainMenu;
    
    public bool ConfirmExitYes;
    
    public bool ConfirmExitNo;
    
    public bool ConfirmMainMenuYes;
    
    public bool ConfirmMainMenuNo;
    
    public bool ConfirmStagesMenuYes;
    
    public bool ConfirmStagesMenuNo;
    
    public bool GoToMainMenu;
    
    public bool Resume;
    
    public bool GoToStagesMenu;
	
    public Texture2D BackgoundTexture;
	
}
