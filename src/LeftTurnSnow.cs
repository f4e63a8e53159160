/*
 * Emits snow particles from the assigned object only while the left arrow key is held.
 */
using UnityEngine;

	public class LeftTurnSnow : MonoBehaviour {

	public GameObject snow;
	
	public void  Update () {
		if (Input.GetKey("left"))
		snow.particleEmitter.emit = true;
			else
		snow.particleEmitter.emit = false;
	}
}
