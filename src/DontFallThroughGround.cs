/*
 * Stops the rigidbody dead on any frame a line from it to the check point hits ground.
 */
using UnityEngine;
using UnityEngine.UI;

public class DontFallThroughGround : MonoBehaviour {

	public Transform groundCheck;

	private bool grounded;   
	private Rigidbody2D rb;

	// Use this for initialization
	void Awake () {
		rb = GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update () {  
		// Shifting 1 by the layer index makes a mask that tests only the "Ground" layer.
		grounded = Physics2D.Linecast (transform.position, groundCheck.position, 1 << LayerMask.NameToLayer ("Ground"));  
		if (grounded) {                             
			rb.velocity = new Vector2 (0, 0);                 
		}
	} 

}
