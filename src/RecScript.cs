/*
 * Reads four comma-separated integers from one string into four Global fields, in order, and logs
 * them.
 */
using UnityEngine;

	

public class RecScript : MonoBehaviour{

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Example: "5,12,0,300" fills the four fields in that order. Missing words leave 999, extra
	/// words are ignored, and a word that int.Parse rejects throws.
	/// </summary>
	public void getInfoFunc(string param){
		Global.get_enint=999;
		Global.get_zlatoint=999;
		Global.get_dopint=999;
		Global.get_scoreint=999;

		string[] words = param.Split(',');

		foreach (string word in words)
		{
			// A slot counts as empty while it holds 999, so a parsed 999 leaves its slot open for
			// the next word.
			if (Global.get_enint == 999) {
			Global.get_enint=int.Parse(word);}
			else if (Global.get_zlatoint == 999) {
			Global.get_zlatoint=int.Parse(word);}
			else if (Global.get_dopint == 999) {
			Global.get_dopint=int.Parse(word);}
			else if (Global.get_scoreint == 999) {
			Global.get_scoreint=int.Parse(word);}
		}
 
Debug.Log("V2: "+Global.get_enint+", "+Global.get_zlatoint+", "+Global.get_dopint+", "+Global.get_scoreint);	
	}
}

public class paramis {
	public int param1;
	public int param2;
	public int param3;
	public int param4;
}
