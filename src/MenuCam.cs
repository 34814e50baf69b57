using UnityEngine;

public class MenuCam : MonoBehaviour {

public AudioSource gammus;


	// Use this for initialization
	void Start () {
if (!Global.musicda)
		{
			gammus.volume = 0F;
		}
		if (Global.musicda)
		{
			gammus.volume = 0.8F;
		}
	}
	
void SetMusic () {
if (!Global.musicda)
		{
			gammus.volume = 0F;
		}
		if (Global.musicda)
		{
			gammus.volume = 0.8F;
		}
	}

/// <summary>
/// Only with music on: lowers volume and raises pitch; SetMusic resets volume but leaves pitch at
/// 1.8.
/// </summary>
void SetMusicCom () {
if (Global.musicda)
		{
			gammus.volume = 0.2F;
			gammus.pitch = 1.8F;
		}
	}

	
	// Update is called once per frame
	void Update () {
	
	}

	
}
