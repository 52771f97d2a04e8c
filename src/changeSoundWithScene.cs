/*
 * Keeps one mute setting in PlayerPrefs under "audioLis" and applies it to the global
 * AudioListener pause and this object's audio source. Awake restores the stored state, OnGUI
 * offers a toggle button outside the menu scenes, and playSound plays the button clip when asked.
 */
using UnityEngine;

[System.Serializable]
public class changeSoundWithScene : MonoBehaviour {


	public GUISkin skin;
	public Texture muteTexture;
	public Texture unmuteTexture;
	private Texture volTexture;
	public bool isMute;
	public int audioLis;
	public AudioClip buttonSound;
	

	public void Awake()
	{
		// A missing key reads as 0, so a fresh install starts muted until the player turns sound
		// on.
		audioLis = PlayerPrefs.GetInt("audioLis");
		
		if(audioLis == 1)
		{
			volTexture = unmuteTexture;
			AudioListener.pause = false;
			isMute = false;
			audio.volume = 0.3f;
		}
		else
		{
			volTexture = muteTexture;
			AudioListener.pause = true;
			audio.volume = 0;
			isMute = true;
		}
	}
	
	
	public void OnGUI()
	{
		GUI.skin = skin;
		
		if(Application.loadedLevelName != "level_select" && Application.loadedLevelName != "player_select" && Application.loadedLevelName != "achievements")
		if (GUI.Button (new Rect(Screen.width - 90, 150, 80, 80), volTexture)) 
		{
			if (isMute) 
			{
				isMute = false;
				volTexture = unmuteTexture;
				AudioListener.pause = false;
				PlayerPrefs.SetInt("audioLis", 1);
				audio.volume = 0.3f;
			}
			else
			{
				isMute = true;
				volTexture = muteTexture;
				AudioListener.pause = true;
				PlayerPrefs.SetInt("audioLis", 0);
			}
			
			
		}
		
		
	}
	
	public void playSound(string sound)
	{
		if(sound == "button")
			audio.PlayOneShot(buttonSound);
	}

public void Main() {}

}
