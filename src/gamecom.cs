/*
 * Handles the finish line of a race. A collision from one of the player car objects marks the race
 * complete, freezes time and unlocks the next level in PlayerPrefs. After that, OnGUI shows replay
 * and menu buttons and Update keeps the end camera on. An AI car arriving instead hides the finish
 * object. Start must find the objects named unlock_t, gamecom and endcam, because later steps use
 * them without checks.
 */
using UnityEngine;
using System;

[System.Serializable]
public class gamecom : MonoBehaviour {
	
	public bool complete = false;
	public string gotoLavel;
	public GameObject camra2;
	
	public GUISkin dstyle;
	
	public string level2;
	public string level3;
	public string level4;
	public string level5;
	public GameObject unlockT;
	
	public GameObject completeObject;

    public void Start()
    {
		// Time.timeScale is global and survives a scene load, so the 0 left by a previous finish
		// has to be reset here.
		Time.timeScale = 1;
		unlockT = GameObject.Find("unlock_t");
		unlockT.active = false;
		
	completeObject = GameObject.Find("gamecom");
		completeObject.active = true;
		
		camra2 = GameObject.Find("endcam");
		camra2.active = false;
		// These status strings are read only once; unlockLevel writes to PlayerPrefs and does not
		// update these fields.
		this.level2 = PlayerPrefs.GetString("level2Status");
		this.level3 = PlayerPrefs.GetString("level3Status");
		this.level4 = PlayerPrefs.GetString("level4Status");
		this.level5 = PlayerPrefs.GetString("level5Status");
		
	 }
	public void Update()
	{
		if (complete == true)
		{
		 loadmain();
		 camra2.active =true;
		}
	}
	public virtual void loadmain()
	{
	}
	
	public void OnCollisionEnter(Collision com)
	{
		if (com.gameObject.name =="Car" )
		{
			complete = true;
			
			unlockLevel();
			// Setting timeScale to 0 freezes physics and Update-driven motion; it stays 0 until the
			// next scene sets it back, as Start does when the race is loaded again.
			Time.timeScale = 0;
			
		}
		if (com.gameObject.name =="Car2" )
		{
			complete = true;
			
			unlockLevel();
			Time.timeScale = 0;
			
		}
		
		if (com.gameObject.name =="Car3" )
		{
			complete = true;
			
			unlockLevel();
			Time.timeScale = 0;
			
		}
		
		if (com.gameObject.name =="Car4" )
		{
			complete = true;
			
			unlockLevel();
			Time.timeScale = 0;
			
		}
		
		if (com.gameObject.name =="Car5" )
		{
			complete = true;
			
			unlockLevel();
			Time.timeScale = 0;
			
		}
		
	// An AI arrival only deactivates the finish object; it neither completes the race nor unlocks
	// anything.
	if (com.gameObject.name == "AI Waypoint-Based Car")
			completeObject.active = false;
		
	}
	
	public void unlockLevel()
	{
		// Each level_N scene unlocks level N+1, so finishing level_1 writes "unlocked" to
		// level2Status; level_4 is the last scene that unlocks anything.
		if(Application.loadedLevelName == "level_1")
		{
			PlayerPrefs.SetString("level2Status", "unlocked");
			unlockT.active = true;
		}
		
		if(Application.loadedLevelName == "level_2")
		{
			PlayerPrefs.SetString("level3Status","unlocked");
			unlockT.active =true;
		}
		
		if(Application.loadedLevelName == "level_3")
		{
			PlayerPrefs.SetString("level4Status","unlocked");
			unlockT.active =true;
		}
		
		if(Application.loadedLevelName == "level_4")
		{
			PlayerPrefs.SetString("level5Status","unlocked");
			unlockT.active =true;
		}
	}
	
	
	
	public void OnGUI()
	{

	GUI.skin = dstyle; 

	if (complete == true)
	{
			//Menu
		

		GUI.skin.button.fontSize = 20;
		if (GUI.Button (new Rect (Screen.width / 2 - 10, 200, 200, 50),"Play Again"))
		{
			// Both this button and Restart reload the current scene index, and Start then restores
			// the time scale.
			Application.LoadLevel(Application.loadedLevel);
	    }
					
		if (GUI.Button (new Rect (Screen.width / 2 - 10, 260, 200, 50),"Restart"))
		{
 				Application.LoadLevel(Application.loadedLevel);
		}
			
		if (GUI.Button (new Rect (Screen.width / 2 - 10, 320, 200, 50),"Main Menu"))
		{ 	
			Application.LoadLevel(0);
		}
	
	}
	}
		
public void Main() {}

}
