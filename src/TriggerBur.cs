/*
 * A trigger that deals a flat 100 damage to each block it enters.
 */
using UnityEngine;

public class TriggerBur : MonoBehaviour {

 public Transform prefab;

public Transform prefab2;

public AudioClip snd1s;

	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter(Collider col)
	{
if (col.gameObject.tag == "zazaz" || col.gameObject.tag == "zlato" || col.gameObject.tag == "iron" || col.gameObject.tag == "cryst" || col.gameObject.tag == "kis") {
		if (Global.zvukda)
		{AudioSource.PlayClipAtPoint(snd1s, transform.position);}

// It never deactivates itself, so it keeps damaging blocks for as long as it stays active.
col.gameObject.SendMessage("React",2);}
}
	
	// Update is called once per frame
	void Update () {
	
	}
}
