/*
 * A bomb trigger that damages blocks with React and then switches itself off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TriggerBobma : MonoBehaviour {

 public Transform prefab;

public Transform prefab2;

public AudioClip snd1s;

	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter(Collider col)
	{
if (col.gameObject.tag == "zazaz" || col.gameObject.tag == "zlato" || col.gameObject.tag == "iron" || col.gameObject.tag == "cryst" || col.gameObject.tag == "kis") {

// A bomba1 trigger deals a flat 100 damage. A bomba2 trigger breaks the block without loot.
if (transform.tag == "bomba1") {
col.gameObject.SendMessage("React",2);}
else if (transform.tag == "bomba2") {
col.gameObject.SendMessage("React",3);}
}

// Any collider, block or not, starts the shutdown. Blocks entered within the 0.01-second delay are
// still hit.
StartCoroutine(offTrigger (0.01f));

}

IEnumerator offTrigger(float time)
{
yield return new WaitForSeconds(time);
gameObject.SetActive(false);
}

	
	// Update is called once per frame
	void Update () {
	
	}
}
