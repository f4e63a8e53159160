using UnityEngine;


		public class IntroMenu : MonoBehaviour {
			public GUISkin IntroSkin;
			public GUIStyle wood;
		public int levelToLoad = 1;
	
		public float percentageLoaded;
		
		public  void  LoadNewLevel (){
			// Loads only when the streamed level is fully available; otherwise nothing happens.
			if(Application.CanStreamedLevelBeLoaded(levelToLoad)){
				Application.LoadLevel(levelToLoad);
			}
		}
		
		public void  Awake () {
			

			Screen.fullScreen = true;
				}
		public void Start () {
				// Restores normal time in case an earlier scene left it at 0.
				Time.timeScale=1;
				}
		
		public void  Update (){
			
			
			// Progress is a fraction from 0 to 1 and is shown as a percentage until it reaches
			// exactly 1, so 0.42 shows 42.
			if(Application.GetStreamProgressForLevel(1) == 1){
				guiText.text = "Get ready to ski!";
			}
			else{
				percentageLoaded = Application.GetStreamProgressForLevel(1) * 100;
				guiText.text = percentageLoaded.ToString();
			}
		}
		
	
public void OnGUI () {
			

	
			// Make a group on the center of the screen
			GUI.BeginGroup (new Rect (Screen.width / 2 - 200/2, 50, 1000, 1000));
				// All rectangles are now adjusted to the group. (0,0) is the topleft corner of the group.

///////// PLAY BUTTON
if(GUI.Button (new Rect (1,10,200,60), "Let's Ski", wood)) Application.LoadLevel(1);

GUI.EndGroup ();
}
	
	
	


}
