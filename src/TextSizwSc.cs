/*
 * Sets a GUIText font size once at Start, based on the shorter screen side.
 */
using UnityEngine;

public class TextSizwSc : MonoBehaviour {
public int her;
	// Use this for initialization
	void Start () {
	setSizeText();
	
	}

void setSizeText () {
// The value of her selects the divisor: 1 gives 20, 2 gives 42, 3 gives 32, 4 gives 28, 5 gives
// 24. Any other value leaves fontSize unchanged.
if (her==1) {
GetComponent<GUIText>().fontSize = Mathf.Min(Screen.height, Screen.width) / 20;}

if (her==2) {
// With a 1080 shorter side, integer division gives 1080/42 = 25.
GetComponent<GUIText>().fontSize = Mathf.Min(Screen.height, Screen.width) / 42;}

if (her==3) {
GetComponent<GUIText>().fontSize = Mathf.Min(Screen.height, Screen.width) / 32;}

if (her==4) {
GetComponent<GUIText>().fontSize = Mathf.Min(Screen.height, Screen.width) / 28;}

if (her==5) {
GetComponent<GUIText>().fontSize = Mathf.Min(Screen.height, Screen.width) / 24;}



	}


	
	// Update is called once per frame
	void Update () {

	
	}
}
