/*
 * Swaps the player for a ragdoll copy for six seconds. switchX spawns the ragdoll at the main
 * object's pose, hides the listed renderers and freezes the main body. The hide coroutine then
 * destroys the copy and undoes the rest. The switching flag ignores further calls until the swap
 * ends.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ragdoll : MonoBehaviour {
 public GameObject[] meshRenderers;

 public GameObject gameObjMain;
 public GameObject gameObjRag;
 public GameObject x;

 public GUISkin UI;
 
 private bool showui;

 public int i;
 private bool switching;
 
 public void switchX(){
    if(!switching) {
    switching = true;
    x = (GameObject)Instantiate(gameObjRag, gameObjMain.transform.position, gameObjMain.transform.rotation);
        for (i = 0; i <meshRenderers.Length; i++) {
        meshRenderers[i].renderer.enabled = false;
        
        }
    gameObjMain.rigidbody.isKinematic = true;
   showui = true;
   StartCoroutine(hide());
 }
 }
 
public void OnGUI () {
if(showui == true){
        GUI.skin = UI;
        }
     }
     
public IEnumerator hide () {
   yield return new WaitForSeconds(6);
   showui = false;
 Destroy(x);
 
        for (i = 0; i < meshRenderers.Length; i++) {
       meshRenderers[i].renderer.enabled = true;
      }
      
gameObjMain.rigidbody.isKinematic = false;
    switching = false;
 }
}
