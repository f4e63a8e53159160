using UnityEngine;


public class AddScore : MonoBehaviour {
	
	//variables used to store the player name and score
	public string pname;
	public int score = 0;
	public string run;
	public bool userHasHitOk=false;
	
	//standard start function
	public void Start () {
	}
	

	public void Update(){
		// Either Enter key confirms the name. Nothing here sets the flag back to false, so the
		// text field stays hidden after that.
		if (Input.GetKeyDown("enter") || Input.GetKeyDown("return")) userHasHitOk=true;
	}
	//gui is used to get the player name
	public void  OnGUI (){
		//The player name
		if(userHasHitOk==true)
			GUI.Label (new Rect(320, 140, 200, 20), "Hello "+pname);
		else{
			GUI.Label (new Rect(320, 140, 200, 20), "Enter name:");
			// The name is capped at 40 characters.
			pname = GUI.TextField (new Rect(400, 140, 200, 20), pname, 40);
		}
		GUI.Box (new Rect(400,40,280,90), "Glory Ridge High Scores");
		if (GUI.Button (new Rect(400,80,280,40), "Ski Glory Ridge "))
			Application.LoadLevel(1);
	}
}
