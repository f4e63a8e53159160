/*
 * Toggles a pause menu with Escape and freezes the player by making its Rigidbody kinematic while
 * the menu shows. OnGUI draws the menu centred on screen. Its buttons resume play, load scene
 * index 1 or quit.
 */
using UnityEngine;

[System.Serializable]
public class inGameMenu : MonoBehaviour {

public bool showing;

public GameObject player;

private Rigidbody playerRigid;

// Use this for initialization
	public void Start () {
		playerRigid = (Rigidbody)player.GetComponent("Rigidbody");
	}
	
	// Update is called once per frame
	public void Update () {
		// Escape flips the menu state without touching Time.timeScale; only the Continue and Back
		// To Main buttons set it to 1.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (showing) {
				showing = false;
				playerRigid.isKinematic = false;
			} else if (!showing) {
				showing = true;
				playerRigid.isKinematic = true;
			}
		}
	}

	public void OnGUI () {
	if (showing) {
		GUI.BeginGroup (new Rect((Screen.width/2)-115,(Screen.height/2)-100 ,1000,1000));
        GUI.Box (new Rect (0,-20,230,141), "Menu");
        if(GUI.Button(new Rect(1,1,230,40), "Continue")) {
			showing = false;
			playerRigid.isKinematic = false;
			Time.timeScale = 1;
		}
		if (GUI.Button(new Rect(1,41,230,40),"Back To Main")) {
			Application.LoadLevel(1);
			Time.timeScale = 1;
		}
		if (GUI.Button(new Rect(1,82,230,40), "Exit")) {
			Application.Quit();
		}
		GUI.EndGroup ();
		}
	}
}
