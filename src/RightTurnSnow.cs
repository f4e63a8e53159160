/*
 * Emits snow particles from the assigned object only while the right arrow key is held.
 */
using UnityEngine;

	public class RightTurnSnow : MonoBehaviour {

	public GameObject snow;
	
	public void  Update () {
		if (Input.GetKey("right"))
		snow.particleEmitter.emit = true;
			else
		snow.particleEmitter.emit = false;
	}
}
