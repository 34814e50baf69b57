using UnityEngine;

public class backScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Positive when this piece sits above the cube's height.
		float vertica = transform.position.y - CubeMove.cubeY;
		if(vertica > 7)
			Destroy(gameObject);
	}
}
