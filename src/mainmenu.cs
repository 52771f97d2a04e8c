/*
 * Runs the main menu. On first launch it seeds default progress and settings in PlayerPrefs, then
 * restores the saved mute state and reports a menu event. OnGUI lays textureless buttons, sized
 * from the screen, over a background image; they change scenes, play the button sound through the
 * "Asound" object or raise flags. Those flags open the quit window, the clear-data window or a
 * full-screen server image; the two windows share windowRect and window ID 0. CurrencyEarned adds
 * incoming coins to "tCoins".
 */
using UnityEngine;

[System.Serializable]

public class mainmenu : MonoBehaviour {
		public bool buttonView;
		public GUISkin skin;
		public Texture bg2;
		Texture bg;		
		public Texture2D[] bgs;
		Rect windowRect;

		public bool exitGame=false;
		public bool clearD=false;


		public GUIStyle raceStyle;
		public GUIStyle exitStyle;
		public GUIStyle exitStyle2;
		public GUIStyle moreStyle2;
		public GUIStyle rateStyle2;




		public bool isEarning;
		public int earnedPointsInt;
		public Texture server;
		public Texture server2;
	public GUIStyle muteTexture;
	public GUIStyle unmuteTexture;
	GUIStyle volTexture;
	public bool isMute;
	 public int audioLis;
	 bool isQuiting=false;

	 public bool exitAds;


		public mainmenu(){
		}
		public void Awake ()
		{
			windowRect=new Rect(Screen.width/2-200,Screen.height/2-200,400,200);
			Time.timeScale=1;
			// A missing "car2" key marks a fresh store, including one just emptied by clearW, so
			// defaults are rewritten: laps four to ten locked, zero coins and scores, tutorial
			// shown, sound on.
			if(PlayerPrefs.HasKey("car2")==false){
				PlayerPrefs.SetInt("car2",0);
				PlayerPrefs.SetInt("car3",0);
				PlayerPrefs.SetInt("car4",0);
				PlayerPrefs.SetInt("car5",0);

				PlayerPrefs.SetInt("lap4",0);
				PlayerPrefs.SetInt("lap5",0);
				PlayerPrefs.SetInt("lap6",0);
				PlayerPrefs.SetInt("lap7",0);
				PlayerPrefs.SetInt("lap8",0);
				PlayerPrefs.SetInt("lap9",0);
				PlayerPrefs.SetInt("lap10",0);
	
				PlayerPrefs.SetInt("coins",0);
				PlayerPrefs.SetInt("tCoins",0);
				PlayerPrefs.SetInt("score",0);
				PlayerPrefs.SetInt("hScore",0);

				PlayerPrefs.SetString("tutorial","show");

				PlayerPrefs.GetString("levelName","notSet");

				PlayerPrefs.SetInt("audioLis",1);
			}
		// The Android thread attach runs only while timeSinceStart.SinceTime is below 10.
		if(timeSinceStart.SinceTime<10){
			if(Application.platform==RuntimePlatform.Android){
			AndroidJNI.AttachCurrentThread();
		}
		}
		
		// 1 means sound on. An object named "Asound" with an audio source must be in the scene for
		// either branch.
		audioLis=PlayerPrefs.GetInt("audioLis");
		if(audioLis==1){
			volTexture=unmuteTexture;
			AudioListener.pause=false;
			isMute=false;
					GameObject.Find("Asound").audio.volume=0.3f;
		}else{
			volTexture=muteTexture;
			AudioListener.pause=true;
					GameObject.Find("Asound").audio.volume=0;
			isMute=true;
		}


			

			// Reports the "Main Menu" event to Apsalar once per Awake.
			Apsalar.SendEvent("Main Menu");


			
		}

		/// <summary>
		/// Same coin rule as the lap screen: the message must parse as an integer, and the flag is
		/// cleared before parsing.
		/// </summary>
		public void CurrencyEarned(string message){
			isEarning=false;
			
			earnedPointsInt=int.Parse(message);
			int tCoins=PlayerPrefs.GetInt("tCoins");
			PlayerPrefs.SetInt("tCoins",tCoins+earnedPointsInt);
		}
		public void LateUpdate(){
		
			// Escape toggles the quit window only when exitAds is true, but the button sound plays
			// either way.
			if(Input.GetKeyUp(KeyCode.Escape)){
				if(exitAds){
					exitGameF();
				}
			GameObject.Find("Asound").GetComponent<changeSoundWithScene>().playSound("button");
			}
	        float speed=Time.time*3;
	        speed%=bgs.Length;
		}

		public void exitGameF(){
			if(exitGame==false){
				exitGame=true;
			}else{
				exitGame=false;
			}
		}
		public void clear(){
			if(clearD==false){
				clearD=true;
			}else{
				clearD=false;
			}
		}

		/// <summary>
		/// space is one thirteenth of the screen height and sizes most buttons; at 780 px high it
		/// is 60, so the first button is half the width and 60 px tall with its top at 390 − 12 =
		/// 378.
		/// </summary>
		public void OnGUI() {
			int w = Screen.width, h = Screen.height;
			int hw=Screen.width/2;
			int hh=Screen.height/2;
			int space=h/13;
			int size=w/3;
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg2);
			// bg is never assigned, and it is drawn over bg2.
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg);

			if(GUI.Button(new Rect(5,hh-space/5,hw,space),"")){
				Application.LoadLevel("player_select");
				GameObject.Find("Asound").GetComponent<changeSoundWithScene>().playSound("button");
			}
			if(GUI.Button(new Rect(Screen.width/1.5f,hh-space-space,hw/2,(space+space)),"")){
				Application.LoadLevel("cradit");
				GameObject.Find("Asound").GetComponent<changeSoundWithScene>().playSound("button");
			}
			if(GUI.Button(new Rect(5,hh+space-space/8,hw,space/1.3f),"")){
				Application.LoadLevel("achievements");
				GameObject.Find("Asound").GetComponent<changeSoundWithScene>().playSound("button");
			}
			if(GUI.Button(new Rect(5,hh+space+space-space/8,hw,space/1.5f),"")){
				isEarning=true;
				GameObject.Find("Asound").GetComponent<changeSoundWithScene>().playSound("button");
			}
			if(GUI.Button(new Rect(w/6,h-space*2.3f,hw/2,space*2),"")){
				isEarning=true;
				GameObject.Find("Asound").GetComponent<changeSoundWithScene>().playSound("button");
			}
			if(GUI.Button(new Rect(w/2-hw/8,h-space-space/2,hw/4,space),"")){
				GameObject.Find("Asound").GetComponent<changeSoundWithScene>().playSound("button");
			}
			if(GUI.Button(new Rect(hw+space/2,h-space-space/2,hw/5,space),"")){
				GameObject.Find("Asound").GetComponent<changeSoundWithScene>().playSound("button");
			}
			if(GUI.Button(new Rect(hw+space/2+hw/5,h-space-space/2,hw/4,space),"")){
			}
			if(exitGame==false){
				// The corner quit button is drawn only while the quit window is closed, and it
				// opens that window only when exitAds is true.
				if(GUI.Button(new Rect(Screen.width-65,5,59,59),"",exitStyle)){
				if(exitAds){
					exitGameF();
				}
				GameObject.Find("Asound").GetComponent<changeSoundWithScene>().playSound("button");
				}
			}
			if(clearD){
				windowRect = GUI.Window(0, windowRect, clearW, "Clear Game.?");
			}
			// Unmuting restores volume 0.3 and muting pauses the listener; the choice is saved in
			// "audioLis" for the next Awake.
			if(GUI.Button(new Rect(Screen.width-Screen.width/4,(Screen.height/1.115f),Screen.width/8,Screen.height/15),"",volTexture)){
				if(isMute){
					isMute=false;
					volTexture=unmuteTexture;
					AudioListener.pause=false;
					PlayerPrefs.SetInt("audioLis",1);
					GameObject.Find("Asound").audio.volume=0.3f;
				}else{
					isMute=true;
					volTexture=muteTexture;
					AudioListener.pause=true;
	GameObject.Find("Asound").GetComponent<changeSoundWithScene>().playSound("button");
					PlayerPrefs.SetInt("audioLis",0);
				}
			}
			if(exitGame){
				windowRect = GUI.Window(0, windowRect, dataWindow, "Quit Game.?");
			}
			// Drawn after the windows, so it covers the whole menu while isEarning is true.
			if(isEarning){
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),server);
			}
			if(isQuiting){
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),server2);
			}

		}
		public void dataWindow(int windowID){
			// In the quit window, the corner button closes it, the lower-left button quits the
			// application and the lower-right button raises isEarning.
			if(GUI.Button(new Rect(windowRect.width-45,5,40,40),"",exitStyle)){
				exitGameF();
				GameObject.Find("Asound").GetComponent<changeSoundWithScene>().playSound("button");
			}
			if(GUI.Button(new Rect(windowRect.width/2-100,40,200,60),"",rateStyle2)){
				GameObject.Find("Asound").GetComponent<changeSoundWithScene>().playSound("button");

			}
			if(GUI.Button(new Rect(windowRect.width/2-200,windowRect.height-90,200,60),"",exitStyle2)){
				Application.Quit();
			}
			if(GUI.Button(new Rect(windowRect.width/2,windowRect.height-90,200,60),"",moreStyle2)){
				isEarning=true;
				GameObject.Find("Asound").GetComponent<changeSoundWithScene>().playSound("button");
			}
		}
		public void clearW(int windowID){
			if(GUI.Button(new Rect(windowRect.width-45,5,40,40),"",exitStyle)){
				clear();
				GameObject.Find("Asound").GetComponent<changeSoundWithScene>().playSound("button");
			}
			// Deletes every preference, "car2" included, so the next Awake reseeds defaults; the
			// window stays open until its corner button toggles clearD off.
			if(GUI.Button(new Rect(windowRect.width/2-45,windowRect.height/2-45,90,90),"",exitStyle)){
				PlayerPrefs.DeleteAll();
				GameObject.Find("Asound").GetComponent<changeSoundWithScene>().playSound("button");
			}
		}
}
