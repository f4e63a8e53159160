/*
 * Component whose only method, Update, is empty, so it does nothing.
 */
using UnityEngine;



	public class AndoidControls : MonoBehaviour {

	

	
	
	public void Update () {
	}
}
