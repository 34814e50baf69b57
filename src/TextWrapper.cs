using UnityEngine;

public class TextWrapper : MonoBehaviour {
 
    // Связываем компонент в инспекторе
public GUIText guiTextObj;
public Color colord;
    // Use this for initialization
    void Start () {	
	colord  = new Color(255, 255, 255, 1);
    }
        
    // Update is called once per frame
    void Update () {
	// Set every frame, so this colour overrides any other change.
	guiTextObj.material.color = colord;
    }
}
