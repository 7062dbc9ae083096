/*
 * Shows a full-screen GUI texture as a logo, then loads the MainMenu scene. Awake stretches it to
 * the screen and makes it transparent. Start loads saved data through the Save_Load_Game component
 * on the same object, and starts a new save when PlayerScript.Life is zero or less. Update runs
 * the Steps stage each frame: 0 fades in, 1 waits 2.5 seconds and fades out, and 2 pauses 0.2
 * seconds before the load.
 */
using UnityEngine;

[System.Serializable]

public class Logo_Script : MonoBehaviour
{
    
    bool StartLogos;
	int Steps;
	float TimeToHide;
	
	public void Awake()
	{
		var widthInset = guiTexture.pixelInset;
		widthInset.width = Screen.width;
		guiTexture.pixelInset = widthInset;
		var heightInset = guiTexture.pixelInset;
		heightInset.height = Screen.height;
		guiTexture.pixelInset = heightInset;
		Steps = 0;
		var startColor = guiTexture.color;
		startColor.a = 0;
		guiTexture.color = startColor;
		guiTexture.enabled = true;
		StartLogos = true;
	}
	
	public void Start()
	{
		(GetComponent(typeof(Save_Load_Game)) as Save_Load_Game).LoadData();
		if(PlayerScript.Life <= 0)
			(GetComponent(typeof(Save_Load_Game)) as Save_Load_Game).NewSaveData();
	}
	
	public void Update()
	{
		if(StartLogos == true)
		{
			if(Steps == 0)
			{
				if(guiTexture.color.a < 0.5f)
				{
					var fadeInColor = guiTexture.color;
					// Alpha rises 0.008 per frame, so reaching 0.5 takes about 63 frames, and the
					// fade speed depends on frame rate.
					fadeInColor.a += 0.008f;
					guiTexture.color = fadeInColor;
				}
				else
				{
					Steps = 1;
					TimeToHide = Time.time + 2.5f;
				}
			}
			
			if(Steps == 1)
			{
				if(Time.time < TimeToHide) {}
				else
				{
					if(guiTexture.color.a > 0)
					{
						var fadeOutColor = guiTexture.color;
						fadeOutColor.a -= 0.008f;
						guiTexture.color = fadeOutColor;
					}
					else
					{
						Steps = 2;
						TimeToHide = Time.time + 0.2f;
					}
				}
			}
			
			if(Steps == 2)
			{
				if (Time.time < TimeToHide) {}
				else
				{
					Application.LoadLevel("MainMenu");
				}
			}
		}
	}
}
