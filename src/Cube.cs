using UnityEngine;
public class Cube : MonoBehaviour {

	public GameObject edgePrefab;

	public Transform CrashObj;

	private Vector3[] edgePos;
	private GameObject[] edgeObjects;

	// Use this for initialization
	void Start () {
		edgePos = new Vector3[5] {new Vector3(0,.5f,0), new Vector3(0,-.5f,0), new Vector3(-.5f,0,0), new Vector3(.5f,0,0), new Vector3(0,0,-.5f)};
		Rebuild();
	}


	// Reconstruyeix els edges
	public void Rebuild(){
		// Edges from an earlier build are destroyed first, so a second call draws each open face
		// once.
		if (edgeObjects != null)
			foreach (GameObject edge in edgeObjects)
				if (edge != null) Destroy (edge);
		edgeObjects = new GameObject[5];
		for(int i = 0; i<5; i++){
			// An edge is spawned only on a face whose one-unit ray hits nothing; a neighbouring
			// collider hides that face.
			if(!Physics.Raycast(transform.position, edgePos[i], 1)){
				// LookRotation of the negated offset turns the edge to face the cube's centre.
				edgeObjects[i] = Instantiate(edgePrefab, transform.position + edgePos[i], Quaternion.LookRotation(-edgePos[i]));
				edgeObjects[i].transform.parent = transform;
			}
		}
	}


	public  void Remove(){
		// A cube already removed this step keeps its collider off; it is not counted again.
		if (!GetComponent<Collider> ().enabled) return;
		// The collider is disabled first so neighbours' rays in Rebuild no longer hit this cube
		// and they draw the face it exposes.
		GetComponent<Collider> ().enabled = false;
		// Only the first four directions (up, down, left, right) are checked; the front face has
		// no neighbour to rebuild.
		for(int i = 0; i<4; i++){
			RaycastHit hitInfo;

			// edgePos is null until Start runs, so a cube removed before its first frame skips the
			// neighbour rebuild.
			if(edgePos != null && Physics.Raycast(transform.position, edgePos[i], out hitInfo, 1) && hitInfo.collider.tag == "Cube"){
				hitInfo.collider.GetComponent<Cube>().Rebuild();
			}
		}
		Destroy (this.gameObject);
		Instantiate(CrashObj, transform.position,transform.rotation); //spawn crashes effect
		MainSc.countH--;
	}
		

	void OnCollisionEnter (Collision collision) 
	{
		Remove();
	}
	void Update () 
	{
		// Height of this cube above the player's last recorded Y; once more than 5 units above,
		// the cube is dropped and the block count reduced, unless a collision has removed it already.
		float realPosition = transform.position.y - CubeMove.cubeY;
		if (realPosition > 5 && GetComponent<Collider> ().enabled)
		{
			Destroy (this.gameObject);
			MainSc.countH--;
		}
	}
}
