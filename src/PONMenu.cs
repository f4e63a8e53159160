/*
 * Holds the run's shared state in static fields and starts the run. Start sets the defaults. The
 * first single touch on the home screen switches to playing, and after that this object moves
 * forward at speed units per second. When backhomeswitch is set, Update returns to the home state
 * and calls Launch on the current Android activity.
 */
using UnityEngine;
using System.Collections;


public class PONMenu : MonoBehaviour {
	
	public static int pno;
	public GameObject p;
	public static bool first; 
	
	public Transform builtCoin0; // coin prefab
	public static bool playing;
	public static float speed; 
	public static bool clearing; 
	public static bool home; 
	public static bool backhomeswitch;
	public static int coinno;
	public static float x;
	public static float z;
	public static float y;
	
	private Transform thisTransform;

	public Camera camfront;
	public Camera camback;

	public GameObject b1;
	public GameObject b2;

	public GameObject iRadar;
	
	public GUIText highscore;
	public GUIText totalcoin;
	public GUIText thisscore;
	public GUIText thiscoin;
	public GameObject vandi;
	
	
	/// <summary>
	/// Moves linearly from startPos to endPos over time seconds, one step per frame. For example, a
	/// time of 0.5 gives a rate of 2 per second.
	/// </summary>
	public IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i= 0.0f;
		float rate= 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			
			yield return null;
		}
		
	}
	
	public void RorateObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i= 0.0f;
		float rate= 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
		}
	}
	
	public void Start () {
		pno=0;
		speed = 15f;
		coinno = 0;
		playing = false;
		first = false;
		home = true;
		x= 90;
		z= 90;
		y= 0;
	}
	
	
	public void Update () {
		
		// Because clearing is reset at the start of every Update, it is true only during the frame
		// in which the switch back home happens.
		clearing = false;
		
		
		
		if(backhomeswitch){// back to home menu
			clearing = true;
			coinno=0;
			backhomeswitch = false;
			first = false;
			home = true;
			
			// Reaches the running activity through UnityPlayer.currentActivity and calls its
			// Launch method with no arguments.
			AndroidJavaClass unityOBJ = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
  			AndroidJavaObject javaAct = unityOBJ.GetStatic<AndroidJavaObject>("currentActivity");
      		javaAct.Call ("Launch",new object[0]);		
		}
		

		
		if(Input.touchCount ==1){
			// home must be true, so a run starts only from the home state and later touches are
			// ignored until the switch back home.
			if(Input.GetTouch(0).phase == TouchPhase.Began && first == false && home == true){
				first = true;
				playing = true;	
				home = false;
			}
		}
		if(first == true && playing == true ){
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
		}
		
	}
}
