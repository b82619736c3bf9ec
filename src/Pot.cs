using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Both callbacks are empty, so this component adds no behaviour.
/// </summary>
public class Pot : MonoBehaviour {

	// Use this for initialization
	void Start () {        
    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    

}
