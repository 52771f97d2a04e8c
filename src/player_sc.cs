/*
 * Counts the coin-tagged objects that the player's trigger touches, adding 1 coin and 20 score for
 * each, and shows both totals on screen. At set thresholds it asks the "ach" object to grant
 * achievements.
 */
using UnityEngine;

[System.Serializable]

public class player_sc : MonoBehaviour {
		public GameObject playerObj;
		private int coins=0;
		private int score=0;
		public Texture counterTex;
		public Texture counterTex2;

		public GUISkin dstyle;
		// Use this for initialization
		public void Start () {
		}
		
		// Update is called once per frame
		public void Update () {
			
		}
		public void LateUpdate(){
			// Each check repeats every frame while its stored flag reads exactly "false"; a key
			// that was never written reads as empty and sends nothing. At 20 per coin, 500 score
			// takes 25 coins and 1000 takes 50.
			if(PlayerPrefs.GetString("ach1")=="false"){
				if(coins>=30){
					GameObject.Find("ach").GetComponent<achievements>().sendAch(1);
				}
			}
			if(PlayerPrefs.GetString("ach3")=="false"){
				if(score>=500){
					GameObject.Find("ach").GetComponent<achievements>().sendAch(3);
				}
			}
			if(PlayerPrefs.GetString("ach12")=="false"){
				if(score>=1000){
					GameObject.Find("ach").GetComponent<achievements>().sendAch(12);
				}
			}
			if(PlayerPrefs.GetString("ach17")=="false"){
				if(coins>=60){
					GameObject.Find("ach").GetComponent<achievements>().sendAch(17);
				}
			}
		}
		
		public void OnTriggerEnter(Collider obj) {
			if(obj.gameObject.CompareTag("coin")){
				coins+=1;
				score+=20;
				GameObject.Find("Asound").GetComponent<changeSoundWithScene>().playSound("coin");
			}
		}
		public void OnGUI () {
			GUI.skin=dstyle;
			GUI.DrawTexture(new Rect(5,20,160,60),counterTex);
			GUI.Box(new Rect(5,20,160,70),""+coins);
			GUI.DrawTexture(new Rect(5,90,160,60),counterTex2);
			GUI.Box(new Rect(5,90,160,70)," "+score);
		}
}
