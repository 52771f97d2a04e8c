/*
 * Lets the player step through eleven laps in a carousel and start the selected one. Steps come
 * from the on-screen arrows or from horizontal swipes. Each step matches currentLap against the
 * lap1–lap11 strings, moves the "cars" object to that lap's marker, stores the scene name under
 * the "levelName" preference, and sets showLock and goRace from unlock flags that LateUpdate
 * reloads from preferences every frame. select then loads the stored scene, or the tutorial first.
 * A pop-up paid for with "tCoins" unlocks laps four to ten at once, and CurrencyEarned adds coins
 * from an incoming numeric message.
 */
using UnityEngine;
using System;
using System.Text;

[System.Serializable]

public class lapSelect : MonoBehaviour {

		public string activeLapName;
		public GUISkin skin;
		public GUIStyle unlockStyle;

		public Texture nextBtn;
		public Texture prevBtn;
		public Texture selectBtn;
		public Texture backBtn;

		public string lapName="islamabad";

		public Texture lockTexture;

		/// <summary>
		/// Each step compares currentLap to these strings, so they must stay distinct; with two
		/// equal values the first matching branch wins and the later lap can never be reached.
		/// </summary>
		public string lap1="islamabad";
		public string lap2="level2";
		public string lap3="level3";
		public string lap4="level4";
		public string lap5="level5";
		public string lap6="level6";
		public string lap7="level7";
		public string lap8="level8";
		public string lap9="level9";
		public string lap10="level10";
		public string lap11="level11";

		/// <summary>
		/// Copies of the "lap2"–"lap10" preferences, refreshed every LateUpdate; 0 means locked,
		/// and a key that was never written also reads as 0. Only four to ten are consulted when
		/// stepping.
		/// </summary>
		public int LapUnlocked2;
		public int LapUnlocked3;
		public int LapUnlocked4;
		public int LapUnlocked5;
		public int LapUnlocked6;
		public int LapUnlocked7;
		public int LapUnlocked8;
		public int LapUnlocked9;
		public int LapUnlocked10;

		int lapNum=0;

		/// <summary>
		/// showLock draws the padlock in OnGUI; goRace shows the race button and is the only gate
		/// in select().
		/// </summary>
		public bool showLock;
		public bool goRace=true;
		/// <summary>
		/// Holds one of the lap strings; its value decides every next and previous step.
		/// </summary>
		public string currentLap;

		/// <summary>
		/// While true, OnGUI covers the whole screen with the server texture; the pop-up's second
		/// state sets it and CurrencyEarned clears it.
		/// </summary>
		public bool isEarning;
		public int earnedPointsInt;
		public Texture server;


		private Rect windowRect;
		public bool showPop;

		public Texture pop1;
		public Texture pop2;
		/// <summary>
		/// Chosen when the unlock button is pressed: pop1 if the player can pay 4000 coins,
		/// otherwise pop2. dataWindow branches on which one it holds.
		/// </summary>
		Texture pop;
		// Use this for initialization
		public void Start () {
			// Centres a window Screen.width/1.5 wide and Screen.width/2 tall; on 1200×800 it is
			// 800×600 at x = 600 − 400 = 200, y = 400 − 300 = 100.
			windowRect = new Rect((Screen.width/2)-(Screen.width/1.5f/2),(Screen.height/2)-(Screen.width/2)/2,Screen.width/1.5f,Screen.width/2);
			// Seeds the stored scene so select() loads the first lap even if the player never
			// steps.
			PlayerPrefs.SetString("levelName","islamabad");
			currentLap=lap1;
			lapNum=0;
			// Time.timeScale carries across scene loads, so it is reset to normal speed here.
			Time.timeScale=1;
			UISwipeDetector swipe=UISwipeDetector.create(new Rect(0,0,Screen.width,Screen.height),1);
			swipe.onSwipe+=detectedSwipe;
		}
		/// <summary>
		/// The detector covers the full screen; a left swipe goes forward and a right swipe goes
		/// back, like the arrows.
		/// </summary>
		public void detectedSwipe(UISwipeDetector sender, SwipeDirection direction){
			// Any other direction falls through with no effect.
			switch(direction){
				case SwipeDirection.right:
					SelectPreviousLap();
					break;
				case SwipeDirection.left:
					SelectNextLap();
					break;
			}
		}

		public void LateUpdate ()
		{
			// Escape leads back to the same scene as the back button in OnGUI.
			if(Input.GetKeyUp(KeyCode.Escape)){
			Application.LoadLevel("player_select");
			}
			// These are re-read every frame, so an unlock bought in dataWindow counts on the very
			// next step without reloading the scene.
			LapUnlocked2=PlayerPrefs.GetInt("lap2");
			LapUnlocked3=PlayerPrefs.GetInt("lap3");
			LapUnlocked4=PlayerPrefs.GetInt("lap4");
			LapUnlocked5=PlayerPrefs.GetInt("lap5");
			LapUnlocked6=PlayerPrefs.GetInt("lap6");
			LapUnlocked7=PlayerPrefs.GetInt("lap7");
			LapUnlocked8=PlayerPrefs.GetInt("lap8");
			LapUnlocked9=PlayerPrefs.GetInt("lap9");
			LapUnlocked10=PlayerPrefs.GetInt("lap10");

		}
				
		/// <summary>
		/// Advances one lap and wraps from lap11 to lap1. Laps one to three always allow racing,
		/// and four to ten are locked while their flag is 0. If currentLap matches no lap string,
		/// nothing changes.
		/// </summary>
		public void SelectNextLap(){
			if(currentLap==lap1){
				currentLap=lap2;
				lapNum=1;
				PlayerPrefs.SetString("levelName","level2");
				// iTween moves the cars object to the named marker over 2 seconds; both objects
				// are looked up by these exact names on each step.
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car2Pos").transform.position,2);
				showLock=false;
				goRace=true;
			}else if(currentLap==lap2){
				currentLap=lap3;
				lapNum=2;
				PlayerPrefs.SetString("levelName","level3");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car3Pos").transform.position,2);
				showLock=false;
				goRace=true;
			}else if(currentLap==lap3){
				currentLap=lap4;
				lapNum=3;
				PlayerPrefs.SetString("levelName","level4");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car4Pos").transform.position,2);
				if(LapUnlocked4==0){
					showLock=true;
					goRace=false;
				}else{
					showLock=false;
					goRace=true;
				}
			}else if(currentLap==lap4){
				currentLap=lap5;
				lapNum=4;
				PlayerPrefs.SetString("levelName","level5");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car5Pos").transform.position,2);
				if(LapUnlocked5==0){
					showLock=true;
					goRace=false;
				}else{
					showLock=false;
					goRace=true;
				}
			}else if(currentLap==lap5){
				currentLap=lap6;
				lapNum=5;
				PlayerPrefs.SetString("levelName","level6");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car6Pos").transform.position,2);
				if(LapUnlocked6==0){
					showLock=true;
					goRace=false;
				}else{
					showLock=false;
					goRace=true;
				}
			}else if(currentLap==lap6){
				
				currentLap=lap7;
				lapNum=6;
				PlayerPrefs.SetString("levelName","level7");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car7Pos").transform.position,2);
				if(LapUnlocked7==0){
					showLock=true;
					goRace=false;
				}else{
					showLock=false;
					goRace=true;
				}
			}else if(currentLap==lap7){
				currentLap=lap8;
				lapNum=7;
				PlayerPrefs.SetString("levelName","level8");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car8Pos").transform.position,2);
				if(LapUnlocked8==0){
					showLock=true;
					goRace=false;
				}else{
					showLock=false;
					goRace=true;
				}
			}else if(currentLap==lap8){
				currentLap=lap9;
				lapNum=8;
				PlayerPrefs.SetString("levelName","level9");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car9Pos").transform.position,2);
				if(LapUnlocked9==0){
					showLock=true;
					goRace=false;
				}else{
					showLock=false;
					goRace=true;
				}
			}else if(currentLap==lap9){
				currentLap=lap10;
				lapNum=9;
				PlayerPrefs.SetString("levelName","level10");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car10Pos").transform.position,2);
				if(LapUnlocked10==0){
					showLock=true;
					goRace=false;
				}else{
					showLock=false;
					goRace=true;
				}
			}else if(currentLap==lap10){
				// lap11 never allows racing and stores no scene name, so "levelName" keeps
				// "level10", but goRace false keeps select() from loading it.
				currentLap=lap11;
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car11Pos").transform.position,2);
				showLock=false;
				goRace=false;
			}else if(currentLap==lap11){
				currentLap=lap1;
				lapNum=0;
				PlayerPrefs.SetString("levelName","islamabad");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car1Pos").transform.position,2);
				showLock=false;
				goRace=true;
			}
		}
		/// <summary>
		/// Mirrors SelectNextLap with the same scene names, markers and lock rules, and wraps from
		/// lap1 back to lap11.
		/// </summary>
		public void SelectPreviousLap(){
			if(currentLap==lap11){
				currentLap=lap10;
				lapNum=10;
				PlayerPrefs.SetString("levelName","level10");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car10Pos").transform.position,2);
				if(LapUnlocked10==0){
					showLock=true;
					goRace=false;
				}else{
					showLock=false;
					goRace=true;
				}
			}else if(currentLap==lap10){
				currentLap=lap9;
				lapNum=8;
				PlayerPrefs.SetString("levelName","level9");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car9Pos").transform.position,2);
				if(LapUnlocked9==0){
					showLock=true;
					goRace=false;
				}else{
					showLock=false;
					goRace=true;
				}
			}else if(currentLap==lap9){
				currentLap=lap8;
				lapNum=7;
				PlayerPrefs.SetString("levelName","level8");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car8Pos").transform.position,2);
				if(LapUnlocked8==0){
					showLock=true;
					goRace=false;
				}else{
					showLock=false;
					goRace=true;
				}
			}else if(currentLap==lap8){
				currentLap=lap7;
				lapNum=6;
				PlayerPrefs.SetString("levelName","level7");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car7Pos").transform.position,2);
				if(LapUnlocked7==0){
					showLock=true;
					goRace=false;
				}else{
					showLock=false;
					goRace=true;
				}
			}else if(currentLap==lap7){
				currentLap=lap6;
				lapNum=5;
				PlayerPrefs.SetString("levelName","level6");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car6Pos").transform.position,2);
				if(LapUnlocked6==0){
					showLock=true;
					goRace=false;
				}else{
					showLock=false;
					goRace=true;
				}
			}else if(currentLap==lap6){
				currentLap=lap5;
				lapNum=4;
				PlayerPrefs.SetString("levelName","level5");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car5Pos").transform.position,2);
				if(LapUnlocked5==0){
					showLock=true;
					goRace=false;
				}else{
					showLock=false;
					goRace=true;
				}
			}else if(currentLap==lap5){
				currentLap=lap4;
				lapNum=3;
				PlayerPrefs.SetString("levelName","level4");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car4Pos").transform.position,2);
				if(LapUnlocked4==0){
					showLock=true;
					goRace=false;
				}else{
					showLock=false;
					goRace=true;
				}
			}else if(currentLap==lap4){
				// Lap three has no lock flag, so stepping back to it always allows racing.
				currentLap=lap3;
				lapNum=2;
				PlayerPrefs.SetString("levelName","level3");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car3Pos").transform.position,2);
				showLock=false;
				goRace=true;
			}else if(currentLap==lap3){
				currentLap=lap2;
				lapNum=1;
				PlayerPrefs.SetString("levelName","level2");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car2Pos").transform.position,2);
				showLock=false;
				goRace=true;
			}else if(currentLap==lap2){
				currentLap=lap1;
				lapNum=0;
				PlayerPrefs.SetString("levelName","islamabad");
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car1Pos").transform.position,2);
				showLock=false;
				goRace=true;
			}else if(currentLap==lap1){
				currentLap=lap11;
				iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car11Pos").transform.position,2);
				showLock=false;
				goRace=false;
			}
		}

		/// <summary>
		/// The scene is read from preferences at call time, so it is whatever the last step stored.
		/// </summary>
		public void select(){
			if(goRace){
				// The tutorial check comes first, so while "tutorial" is "show" the chosen lap is
				// not loaded from here.
				if(PlayerPrefs.GetString("tutorial")=="show"){
					Application.LoadLevel("tutorial");
				}else{
					Application.LoadLevel(PlayerPrefs.GetString("levelName"));
				}
			}
		}
		/// <summary>
		/// Controls draw in order, so the server texture drawn last covers everything else while
		/// isEarning is true.
		/// </summary>
		public void OnGUI(){
			GUI.skin=skin;
			if(showLock){
				GUI.DrawTexture(new Rect(Screen.width/2-lockTexture.width/2,Screen.height/2-lockTexture.height/2,lockTexture.width,lockTexture.height),lockTexture);
			}
			// The right arrow sits 10 px from the right edge with its bottom at the vertical
			// centre; the left arrow mirrors it 10 px from the left.
			if(GUI.Button(new Rect(Screen.width-nextBtn.width-10,(Screen.height/2)-nextBtn.height,nextBtn.width,nextBtn.height),nextBtn)){
				SelectNextLap();
			}
			if(GUI.Button(new Rect(10,(Screen.height/2)-prevBtn.height,prevBtn.width,prevBtn.height),prevBtn)){
				SelectPreviousLap();
			}

			// The unlock offer shows only while lap10 is locked; a purchase sets four to ten
			// together, so this one key stands for the whole group.
			if(PlayerPrefs.GetInt("lap10")==0){
				if(GUI.Button(new Rect((Screen.width/2)-(Screen.width/2)/2,Screen.height/1.5f,Screen.width/2,Screen.height/8),"",unlockStyle)){
					// More than 3999 means at least the 4000 that dataWindow deducts. The texture
					// is fixed when this button is pressed, so the charge follows the balance seen
					// then.
					if(PlayerPrefs.GetInt("tCoins")>3999){
						pop=pop1;
					}else{
						pop=pop2;
					}
					if(showPop==true){
						showPop=false;
					}else{
						showPop=true;
					}
				}
			}
			if(showPop){
				// Window ID 0 is used; the returned rect is stored back so the window keeps its
				// position.
				windowRect = GUI.Window(0, windowRect, dataWindow, "");
			}

			if(goRace){
				// The race button fills the right half of the width at height/1.24; on an 800 px
				// screen its top is near 645 and it is 100 px tall. The back button below mirrors
				// it on the left half.
				if(GUI.Button(new Rect((Screen.width-Screen.width/2),Screen.height/1.24f,Screen.width/2,Screen.height/8),"")){
					select();
				}
			}

			if(GUI.Button(new Rect((Screen.width/2)-Screen.width/2,Screen.height/1.24f,Screen.width/2,Screen.height/8),"")){
				Application.LoadLevel("player_select");
			}

			if(isEarning){
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),server);
			}
		}

		/// <summary>
		/// Draws the chosen pop-up texture over the whole window, with two buttons along its
		/// bottom: the left one acts and the right one closes. On an 800×600 window each is 320
		/// wide, starting at y = 600 − 240 = 360 and about 231 tall.
		/// </summary>
		public void dataWindow(int windowID){
			GUI.DrawTexture(new Rect(0,0,windowRect.width,windowRect.height),pop);
			var thisWindowRect=windowRect;
			if(GUI.Button(new Rect(0,thisWindowRect.height-thisWindowRect.height/2.5f,thisWindowRect.width/2.5f,thisWindowRect.height/2.6f),"")){
				var currentPop=pop;
				if(currentPop==pop1){
					// Charges 4000 coins and unlocks laps four to ten. showLock and goRace for the
					// lap on screen keep their values until the next step recomputes them.
					int x=PlayerPrefs.GetInt("tCoins");
					int dd=4000;
					int yy=x-dd;
					PlayerPrefs.SetInt("tCoins",yy);
					PlayerPrefs.SetInt("lap4",1);
					PlayerPrefs.SetInt("lap5",1);
					PlayerPrefs.SetInt("lap6",1);
					PlayerPrefs.SetInt("lap7",1);
					PlayerPrefs.SetInt("lap8",1);
					PlayerPrefs.SetInt("lap9",1);
					PlayerPrefs.SetInt("lap10",1);
					showPop=false;
				}else if(currentPop==pop2){
					// The full-screen server image stays until CurrencyEarned clears isEarning.
					isEarning=true;
					showPop=false;
				}
			}
			if(GUI.Button(new Rect(thisWindowRect.width-thisWindowRect.width/2.5f,thisWindowRect.height-thisWindowRect.height/2.5f,thisWindowRect.width/2.5f,thisWindowRect.height/2.6f),"")){
				showPop=false;
			}
		}

		/// <summary>
		/// message must be a decimal integer, because int.Parse throws on anything else, and
		/// isEarning is already cleared before parsing. Example: "250" with 1000 stored leaves 1250
		/// in "tCoins".
		/// </summary>
		public void CurrencyEarned(string message){

			isEarning=false;
			earnedPointsInt=int.Parse(message);
			int tCoins=PlayerPrefs.GetInt("tCoins");
			PlayerPrefs.SetInt("tCoins",tCoins+earnedPointsInt);

		}
}
