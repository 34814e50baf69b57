using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TriggerGlavCube : MonoBehaviour {

 public Transform prefab;

public Transform prefab2;

public AudioClip snd1s;
public AudioClip snd1_2s;
public AudioClip snd1_3s;
public AudioClip snd1_4s;
int zv;
int zv2;
public AudioClip snd6s;

	// Use this for initialization
	void Start () {
		
	}
	public static bool stena = false;
		void OnTriggerEnter(Collider col)
	{
		// Tier-based pick damage via React(1). With sound on, snd6s always plays, plus one of
		// three clips each hit.
		if (col.gameObject.tag == "zazaz" || col.gameObject.tag == "zlato" || col.gameObject.tag == "iron" || col.gameObject.tag == "cryst" || col.gameObject.tag == "kis") {
		if (Global.zvukda)
		{
		AudioSource.PlayClipAtPoint(snd6s, transform.position);

// Integer Range excludes the max: zv is 1..4, so snd1_2s plays one hit in four; zv2 is 1..3.
zv = Random.Range(1, 5);
zv2 = Random.Range(1, 4);
			if (zv == 3) {AudioSource.PlayClipAtPoint(snd1_2s, transform.position);}
if (zv2 == 1) {AudioSource.PlayClipAtPoint(snd1s, transform.position);}
if (zv2 == 2) {AudioSource.PlayClipAtPoint(snd1_3s, transform.position);}
if (zv2 == 3) {AudioSource.PlayClipAtPoint(snd1_4s, transform.position);}
			
		}
		


col.gameObject.SendMessage("React",1);}

// Started for every collider entered; after 0.01 s the cube turns itself off, so each activation
// hits only blocks touched in that window.
StartCoroutine(offTrigger (0.01f));
	}

IEnumerator offTrigger(float time)
{
yield return new WaitForSeconds(time);
gameObject.SetActive(false);
}

    void OnTriggerExit(Collider col)
	{

	}

	    void OnTriggerStay(Collider col)
	{
		
	}
	

	
	// Update is called once per frame
	void Update () {
	
	}
}
