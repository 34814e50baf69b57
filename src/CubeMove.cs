using UnityEngine;

public class CubeMove : MonoBehaviour {
	public Transform myTransform;
	public static float cubeY;
	public static float vis=2f;


	float yVelocity;
	public float smoothTime = .1f;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		// SmoothDamp eases the camera toward a point vis units below the target, taking about
		// smoothTime seconds to close most of the gap.
		float y = Mathf.SmoothDamp (transform.position.y, myTransform.position.y - vis, ref yVelocity, smoothTime);
		transform.position = new Vector3 (transform.position.x, y, transform.position.z);
		// Shared with every Cube, which measures its height against this value.
		cubeY = myTransform.position.y;

	}
}
