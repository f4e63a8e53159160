/*
 * Destroys this car once it is past x 900 and the radar object is more than 150 ahead of it on z,
 * and decrements obstacles.ono. While HealthBar.clearing is set, passing x 900 also resets ono to
 * 0 and gap to 500.
 */
using UnityEngine;

[System.Serializable]
public class killercar : MonoBehaviour { 
 public float lifeTime = 10.0f; 
 public GameObject iRadar; 
  
 public void Start () { 
 
 } 
  
 public void Update () { 
 if(HealthBar.clearing){ 
 if(gameObject.transform.position.x > 900){ 
 Destroy(gameObject); 
 obstacles.ono = 0; 
 obstacles.gap = 500; 
 } 
 } 
 
  if(gameObject.transform.position.x > 900){ 
 if(iRadar.gameObject.transform.position.z > gameObject.transform.position.z + 150){ 
 Destroy(gameObject); 
obstacles.ono--; 
 } 
  } 
 } 
}
