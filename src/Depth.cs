using UnityEngine;
using UnityEngine.UI;

public class Depth : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Lower GUI.depth values are drawn on top; this only affects OnGUI drawing.
        GUI.depth = -10;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
