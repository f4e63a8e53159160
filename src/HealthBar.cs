/*
 * Tracks health and score for the player. Trigger contacts with named obstacles cost 25 health.
 * Update shows a distance-based score and tints and scales the bar ca by remaining health. When
 * health reaches zero, OnGUI freezes time, keeps the best score in PlayerPrefs and offers a
 * restart that resets static state in obstacles and accelerometer.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour
{
    public Transform ca;
    public static float Health = 100;
    public Transform player;
    public float limit;
    public bool seenOnce;
    public int hscore;
    public int yscore;
    public static bool clearing;
    public  AudioClip man;
    public  GUIText scoreui;

    public void Start()
    {
        clearing = false;
        	Debug.Log("Start ");
    }

	public void reset(){
		new WaitForSeconds(2f);
		clearing= false;
	}
	public void  Update (){
		// The score is half the rounded z position. It refreshes only when that rounded z is a
		// multiple of 4: z 44 shows 22, while at z 42 the text keeps its last value.
		if(Mathf.Round(transform.position.z)%4==0)scoreui.text="Score: "+Mathf.Round(transform.position.z)/2;
	// Red rises and green falls as health drops. At 75 health, r is 0.25 and g is 0.75, and the
	// bar's z scale becomes 0.15.
	float col= 1-(Health/100);
	Color c= ca.renderer.material.color;
	c.r=col;
	ca.renderer.material.color = c;
	  col= (Health/100);
	 c= ca.renderer.material.color;
	c.g=col;
	ca.renderer.material.color = c;
	ca.localScale = new Vector3(0.01f, 0.03f, (Health/500));
	}
	public void  OnTriggerEnter ( Collider other  ){
		Debug.Log ("TRIGGER "+gameObject.name+" with "+other.gameObject.name);
		// Obstacles are matched by exact name, and boats by name prefix. Four hits take health
		// from 100 to 0.
		if(other.gameObject.name=="Plant05_f" || other.gameObject.name=="SnowGhost1" ||
		   other.gameObject.name=="Paling01_a"   ||  other.gameObject.name=="bridge(Clone)" || other.gameObject.name.StartsWith("boat")
		){
	

			            Health-=25;
			Debug.Log ("TRIGGER "+gameObject.name+" with "+other.gameObject.name);
			audio.volume=1.0f;

			audio.PlayOneShot(man);


		}
			
	}

    public void OnGUI()
    {
        if (Health <= 0)
        {
            // This is integer division, so z 41 gives a score of 20.
            yscore = (int)Mathf.Round(transform.position.z) / 2;
            hscore = PlayerPrefs.GetInt("hscore", 0);
            // Only a better score overwrites the stored "hscore" value.
            if (yscore > hscore)
            {
                hscore = yscore;
                PlayerPrefs.SetInt("hscore", yscore);
            }
            seenOnce = false;
            if (!seenOnce)
            {
                // Freeze the entire game by setting the time scale to 0.
                Time.timeScale = 0;

                // Make a group on the center of the screen
                GUI.BeginGroup(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 100, 1000, 1000));
	                
	                GUI.Box (new Rect (0,-20,230,141), "Menu");
					
					// Restart Button
					if(GUI.Button (new Rect (1,1,230,40), "Play Again"))
                    {
                        // Play Again restores the shared state of obstacles and accelerometer and
                        // resets Health before unfreezing time. It then puts the player back at
                        // the fixed start position, so the next frame begins a fresh run.
                        obstacles.gap = 500;
                        accelerometer.speed = accelerometer.backupspeed;
                        Health = 100;
                        // Trigger again OnGUI functions
                        seenOnce = true;
                        // Time must be restored because it was freezed
                        Time.timeScale = 1;
                        // Move the player back to the start position

                        player.transform.position = new Vector3(1000, 0.1f, 28.22866f);

                        // clearing stays true until reset() or Start sets it back.
                        clearing = true;
                        Debug.Log("   "+clearing);
                        obstacles.ono = 0;
                          
                    }
					
					if(GUI.Button (new Rect (1,41,230,40), "Your Score  : "+yscore)){
					}
					
					if(GUI.Button (new Rect (1,82,230,40), "High Score  : "+hscore)){
					}
                // End the group we started above. This is very important to remember!
                GUI.EndGroup();
            }
        }
    }
	    public void Main ()
	{
	}
	
}
