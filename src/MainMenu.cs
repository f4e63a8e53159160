using UnityEngine;


		public class MainMenu : MonoBehaviour {
			public GUIStyle wood;
		public int levelToLoad = 1;

		public float percentageLoaded;
		
		public  void  LoadNewLevel (){
			// levelToLoad is loaded only once its streamed data is ready.
			if(Application.CanStreamedLevelBeLoaded(levelToLoad)){
				Application.LoadLevel(levelToLoad);
			}
		}
		
		public void  Awake () {


			Screen.fullScreen = true;
				}
		public void Start () {
				// Restores normal time in case the game-over menu froze it at 0.
				Time.timeScale=1;
				}
		
		public void  Update (){


			// Only level 2's stream progress is shown, while the buttons load levels directly
			// without checking it.
			if(Application.GetStreamProgressForLevel(2) == 1){
				guiText.text = "Get ready to ski!";
			}
			else{
				percentageLoaded = Application.GetStreamProgressForLevel(2) * 100;
				guiText.text = percentageLoaded.ToString();
			}
		}
		
	
public void OnGUI () {
			
	
			// Make a group on the center of the screen
			GUI.BeginGroup (new Rect (Screen.width / 2 - 200/2, Screen.height / 2 - 40, 1000, 1000));
				// All rectangles are now adjusted to the group. (0,0) is the topleft corner of the group.

///////// PLAY BUTTON
if(GUI.Button (new Rect (1,1,200,40), "Glory Ridge", wood))Application.LoadLevel(2);

///////// PLAY BUTTON
if(GUI.Button (new Rect (1,46,200,40), "Summit Side", wood))Application.LoadLevel(3);
	

///////// PLAY BUTTON
if(GUI.Button (new Rect (1,91,200,40), "Silver King", wood))Application.LoadLevel(4);
				

///////// PLAY BUTTON

if(GUI.Button (new Rect (1,136,200,40), "Help", wood))Application.LoadLevel(0);

///////// PLAY BUTTON
if(GUI.Button (new Rect (1,181,200,40), "Exit", wood))Application.Quit();
				
				// End the group we started above. This is very important to remember!
		GUI.EndGroup ();
}


}
