/*
 * Lets the player set a new-snow depth with an on-screen slider and applies it to the scene. When
 * the value changes, Update moves the platform (objects[1]) below objects[0], lifts objects[2] by
 * 2.5, raises the particle emitter and can scale its emission. While this body moves, emission is
 * recomputed from depth and speed every frame.
 */
using UnityEngine;

public class AdjustHeight : MonoBehaviour {
	
	public float height;
	public GameObject[] objects;
	public WheelCollider[] Cooliders;
	public ParticleEmitter emmiters;
	public GameObject particleEmmiterObj;
	public bool emitParticles;
	public float particlesFactor;
	public float startY;
	public Transform cachedTransform;
	private int vSliderValue= 0;
	private float lastUpdate;
	public void OnGUI () {
		GUI.Box (new Rect (Screen.width-210, 80, 150, 40), "New Snow: "+vSliderValue+" cm");
		// The cast truncates toward zero, so the stored and displayed depth is always a whole
		// number between the slider ends of 70 and 1.
		vSliderValue = (int)GUI.HorizontalSlider(new Rect(Screen.width-200, 100, 130, 50), vSliderValue,70.0f, 1f);
	}

	public void Update () {
		if(lastUpdate!=vSliderValue){ // if slider value has changed
		

			lastUpdate=vSliderValue; // last updated set to current value

			// objects[2] is kinematic while its position is set directly and is switched back
			// afterwards, so physics resumes from the new place.
			objects[2].rigidbody.isKinematic=true;

			// Example: with objects[0] at y 5 and a depth of 30, the platform goes to y 2 and the
			// emitter goes to cachedTransform's y plus 3.
			float newy= objects[0].transform.position.y-vSliderValue/10f; // new target position for platform


			Vector3 platformPos = objects[1].transform.position;
			platformPos.y=newy;
			objects[1].transform.position=platformPos;
			Vector3 liftPos = objects[2].transform.position;
			liftPos.y=liftPos.y+2.5f;
			objects[2].transform.position=liftPos;

			objects[2].rigidbody.isKinematic=false;


			float emmiterheight = cachedTransform.transform.position.y+vSliderValue/10f;
			Vector3 emmiterPos = particleEmmiterObj.transform.position;
			emmiterPos.y = emmiterheight;
			particleEmmiterObj.transform.position = emmiterPos;
			if(emitParticles==true){
				// These lines scale the current rates, so each slider change compounds on the
				// earlier ones instead of starting from a fixed base.
				emmiters.minEmission= emmiters.minEmission*particlesFactor*(vSliderValue/100f);
				emmiters.maxEmission= emmiters.maxEmission*particlesFactor*(vSliderValue/100f);
			}
		}
		// if player is moving
		if (rigidbody.velocity.magnitude>0){
			Debug.Log(rigidbody.velocity.magnitude);
			// While moving, this replaces any values set above. For example, factor 1, depth 30
			// and speed 2 give a minimum of 68 and a maximum of 100.
			emmiters.minEmission= particlesFactor*vSliderValue*rigidbody.velocity.magnitude+4*rigidbody.velocity.magnitude;
			emmiters.maxEmission= particlesFactor*vSliderValue*rigidbody.velocity.magnitude+20*rigidbody.velocity.magnitude;
		}
	}
	
}
