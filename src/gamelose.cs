/*
 * Ends a failed run by reloading the scene. A collision with the object named Car shows a
 * full-screen crash image after 3 seconds and reloads 6 seconds later, while Car2 to Car5 trigger
 * the reload on the next Update.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class gamelose : MonoBehaviour {

	public bool complete = false;
	public bool crashed = false;
	public Texture crshmenu;
	
	
	
	
    public void Start()
    {
    }

public void Update()
	{
		if (complete == true)
			{ Application.LoadLevel(Application.loadedLevel);}
		}
public void OnGUI()
		{
		if (crashed == true)
		{   GUI.DrawTexture(new Rect(0,0 , Screen.width  , Screen.height),crshmenu);}

		}
	public IEnumerator OnCollisionEnter(Collision com)
	{
		if (com.gameObject.name =="Car" )
		{
			yield return new WaitForSeconds(3);
			crashed = true;
		
			yield return new WaitForSeconds(6);
			
			complete = true;
		}
		
		 if (com.gameObject.name =="Car2" )
			complete = true;
		if (com.gameObject.name =="Car3" )
			complete = true;
		if (com.gameObject.name =="Car4" )
			complete = true;
		if (com.gameObject.name =="Car5" )
			complete = true;
	
	}
public void Main() {}

}
