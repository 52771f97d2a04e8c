using UnityEngine;

[System.Serializable]

public class achievements : MonoBehaviour {
		// The achievements that player_sc checks start as "false" where nothing is stored yet, so
		// they can be sent.
		public void Awake(){
			foreach(int id in new int[]{1,3,12,17}){
				if(PlayerPrefs.HasKey("ach"+id)==false){
					PlayerPrefs.SetString("ach"+id,"false");
				}
			}
		}

		// Marks the achievement "true", so it is sent once.
		public void sendAch(int id){
			PlayerPrefs.SetString("ach"+id,"true");
		}
}
