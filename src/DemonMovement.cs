using UnityEngine;

// for moving horizontally
public class DemonMovement : MonoBehaviour {

	Rigidbody2D rb;

	public float speed;          
	public float defeatHeight;
	public GameObject deathItem;
	public float itemHeight;
	//The item that is spawned when the enemy is jumped on

	[HideInInspector]
	public bool facingLeft = true;

	void Awake(){
		rb = GetComponent<Rigidbody2D> ();
		// for the 2D rigidbody

	}

	void Start(){
		rb.velocity = new Vector2(speed, 0);       
		// sets the initial walking velocity
	}


    	void OnTriggerEnter2D (Collider2D other)
	{
		if(other.gameObject.CompareTag("Edge")){   
			//when the trigger box hits an object tagged edge, reverse
			if (facingLeft) {
				rb.velocity = new Vector2 (-speed, 0);
			} else {
				rb.velocity = new Vector2 (speed, 0);
			}
			// set direction opposite of what it was

			facingLeft = !facingLeft;
			// this was our global direction checker,
			//we will also use it to change animations

			Vector3 theScale = transform.localScale;
			// Negating x mirrors the sprite and any child colliders with it.
			theScale.x *= -1;             
			transform.localScale = theScale;
			// this flips the sprite's scale

		}
		if(other.gameObject.CompareTag("Player")){  
			Vector2 playerPos = other.transform.position;      
			Vector2 enemyPos = gameObject.transform.position; 

			float playerHeight = playerPos [1];
			float enemyHeight = enemyPos [1];

			// Only y positions are compared. With defeatHeight 0.5, a player 0.6 above the enemy's
			// pivot destroys it, and 0.4 above costs a life.
			if (playerHeight - enemyHeight >= defeatHeight) {

				Destroy (gameObject);
                // enemyPos was read before Destroy, and the object itself stays until the end of
                // the frame.
                Instantiate(deathItem, enemyPos + new Vector2(0, itemHeight), Quaternion.identity);

			} else {
				GameObject.FindGameObjectWithTag ("Player").GetComponent<SimplePlatformController> ().loseLife ();
			}

		}
	}
}
