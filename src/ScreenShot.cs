using UnityEngine;

public class ScreenShot : MonoBehaviour {

	// Sent by HeroMove.NextFunc to the camera when the ending photo is taken.
	void GetScreenShot () {
		ScreenCapture.CaptureScreenshot("screenshot.png");
	}
}
