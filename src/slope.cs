/*
 * Each frame reads the terrain's steepness under this object. It shows the value by tilting an
 * indicator and printing the rounded number of degrees.
 */
using UnityEngine;

[System.Serializable]
public class slope : MonoBehaviour {

public float normal;

public Terrain activeTerrain;

public Transform Indicator;

public TextMesh TextSlope;
	// Use this for initialization
	public void Start () {
		TextSlope.renderer.material.color = Color.black;
	}
	
	// Update is called once per frame
	public void Update () {
		// GetSteepness takes normalised coordinates, so x and z are divided by 2000; x 500 becomes
		// 0.25. This matches only a terrain 2000 wide whose corner sits at the origin.
		normal = activeTerrain.terrainData.GetSteepness((transform.position.x)/2000, (transform.position.z)/2000);
		
		 Vector3 newVec = Indicator.localEulerAngles;
        newVec.z = -normal;
        Indicator.localEulerAngles = newVec;
		TextSlope.text = Mathf.RoundToInt(normal).ToString();
	}
}
