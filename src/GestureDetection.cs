/*
 * Turns an upward swipe of the first touch into a forward jump. Update follows the touch from
 * Began through Moved or Ended. Once the swipe passes the distance limit and stays within the
 * horizontal drift limit, it plays "fly" on iRadar and starts jumpObject, which glides this object
 * 6 units along z over 0.2 seconds. The moving and first flags limit each touch to at most one
 * jump, made either during the drag or on release. jumping is static, so other components can read
 * it.
 */
using UnityEngine;
using System.Collections;

public class GestureDetection : MonoBehaviour {
	
	public float startTime;
    public Transform now;
    public Vector2 startPos;
    public Vector3 pointA;
    public float speed = 1f;
    public bool couldBeSwipe;
    public float minSwipeDist;
    public float maxSwipeTime = 20000;
    public float minSwipeTime;
    public float comfortZoneVerticalSwipe = 350;
    public float comfortZoneHorizontalSwipe = 350;
   	public float minSwipeDistance;
    public bool allowGoUp = true;
    public bool allowGoRight = true;
    public bool allowGoLeft = true;
    public bool allowGoDown = true;
    public bool moving;
    public static bool jumping;
    public static bool hitting;
    public float swipedistance=4;
    public float mynormalheight=10;
    public float previousHeight;
    public GameObject iRadar;
    public bool first;
    /// <summary>
    /// Clears allowGoUp so swipes stop causing jumps, then loops forever. PingPong swings between 0
    /// and 1, blending from the saved start toward a point 4 above the current height, until the
    /// coroutine is stopped.
    /// </summary>
    public IEnumerator jumpStart()
    {
        allowGoUp = false;
        pointA = transform.position;
        while (true)
        {
            float i = Mathf.PingPong(Time.time * speed, 1.0f);
            transform.position = Vector3.Lerp(pointA, new Vector3(transform.position.x, transform.position.y + 4, transform.position.z), i);
            yield return null;
        }
    }
    
    /// <summary>
    /// rate is 1/time, so 0.2 seconds gives 5 per second, about 12 frames at 60 fps. Lerp clamps
    /// its factor, so the last step lands exactly on endPos even when i passes 1.
    /// </summary>
    public IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i= 0.0f;
		float rate= 1.0f/time;
		while (i < 1.0f) {
				i += Time.deltaTime * rate;
				thisTransform.position = Vector3.Lerp(startPos, endPos, i);
                
				yield return null;
        }
    }

    /// <summary>
    /// Works like jumpObject: a linear move from startPos to endPos over time seconds, one step per
    /// frame.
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
    
    public void Start(){
    	Debug.Log("start");
    }
    
    public void Update () {
	// Only the first touch is read, so other fingers are ignored.
	if (Input.touchCount > 0) {
			Touch touch = Input.touches[0];
			switch (touch.phase) {
			case TouchPhase.Began:
                        # region Began        
                        // A new touch re-arms both flags. moving is only cleared here, which
                        // allows one jump per touch.
                        first = true;
                        moving = false;
                        startPos = touch.position;
                        startTime = Time.time;
                        # endregion
				break;
			case TouchPhase.Moved:
                        # region Moved
                        float t = Time.time - startTime; // calculate swipe time interval 
                        float dist = (touch.position - startPos).magnitude; // dist in screen pixel
                        now.position = touch.position;
                        // All three checks must pass. The drag must be longer than
                        // minSwipeDistance pixels, point upward, and drift sideways less than
                        // comfortZoneVerticalSwipe pixels.
                        if (dist > minSwipeDistance) { // check if the  swipe is long enough in pixels
                            if (Mathf.Sign (touch.position.y - startPos.y) > 0) { // check if swipe is up
                                if(Mathf.Abs(touch.position.x-startPos.x)<comfortZoneVerticalSwipe){
                                    if (!moving && allowGoUp) { // if player is not climbing and is not falling
                                        // first is cleared only once the jump checks pass, so the
                                        // Ended case will not test the same touch again.
                                        first = false;
                                        moving = true;
                                        Debug.Log("--UPWARDS");
                                        if(!iRadar.transform.animation.IsPlaying("fly")){
                                            if (iRadar != null) iRadar.transform.animation.Play("fly"); //animation fly
                                            StartCoroutine(jumpObject(transform, transform.position, new Vector3(transform.position.x, transform.position.y, transform.position.z + 6), 0.2f));
                                            jumping = true;
                                        }
								    }
                                }
							}
						}
                    # endregion
				break;
			case TouchPhase.Ended:
                // This handles a quick flick that ends without a qualifying Moved update. It
                // repeats the same checks on the release position.
                if(first){
                    #region ended
                    float t1 = Time.time - startTime; // calculate swipe time interval 
                    float dist1 = (touch.position - startPos).magnitude; // dist in screen pixel
                    now.position = touch.position;
                    if (dist1 > minSwipeDistance) { // check if the  swipe is long enough in pixels
                        if (Mathf.Sign (touch.position.y - startPos.y) > 0) { // check if swipe is up
                            if(Mathf.Abs(touch.position.x-startPos.x)<comfortZoneVerticalSwipe){
                                if (!moving && allowGoUp) {  
                                     moving = true;
                                     Debug.Log("--UPWARDS");
                                     if(!iRadar.transform.animation.IsPlaying("fly")){
                                        if (iRadar != null) iRadar.transform.animation.Play("fly"); //animation fly
                                        StartCoroutine(jumpObject(transform, transform.position, new Vector3(transform.position.x, transform.position.y, transform.position.z + 6), 0.2f));
                                        jumping = true;
                                    }
                                }
                            }
                        }
                    }

                   #endregion
                }
				break;
			}
		}
        // previousHeight is written after the touch has been handled, so it holds this frame's
        // height for the next frame.
        previousHeight = transform.position.y;
	}

    /// <summary>
    /// Sets the swipe thresholds to 50 screen pixels, with no minimum swipe time.
    /// </summary>
    public void Main()
    {
        minSwipeDist = 50;
        minSwipeTime = 0;
        minSwipeDistance = 50;
    }
}
