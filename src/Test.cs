using UnityEngine;

public class Test : MonoBehaviour {
	/// <summary>
	/// Eleven entries by default; a serialized Inspector array replaces it.
	/// </summary>
	public string[] items = new string[11];

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
