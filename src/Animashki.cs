/*
 * When kakara is called, it plays the guman1_2 animation, gives samo the material mat2 and plays
 * krik2s if Global.zvukda is set; fotoOff hides fotoPanel.
 */
using UnityEngine;

public class Animashki : MonoBehaviour {

	public Material mat2;
	public GameObject samo;
	public AudioClip krik2s;
	public GameObject fotoPanel;

	void Start () {
	}
	// Update is called once per frame
	void Update () 
	{	
	}

	public void kakara()
	{	
		gameObject.GetComponent<Animation>().Play("guman1_2");
		// Assigning sharedMaterial points the renderer straight at mat2 rather than at a
		// per-renderer copy.
		samo.GetComponent<Renderer>().sharedMaterial = mat2;
		if (Global.zvukda)
		{
			// PlayClipAtPoint makes its own temporary source here, so this object needs no
			// AudioSource.
			AudioSource.PlayClipAtPoint(krik2s, transform.position);
		}		
		
	}
	
	public void fotoOff()
	{
		fotoPanel.SetActive(false);
	}
}
