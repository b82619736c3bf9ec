/*
 * Controls a physics-driven 2D player. Update tests ground contact and latches a jump request, and
 * FixedUpdate applies horizontal force, clamps speed, flips the sprite and spends the jump.
 * canMove gates movement, jumping and flipping; it starts false, so continueMoving must be called
 * before the player responds. The frame counter step gives loseLife its cooldown, and endGame runs
 * every frame to check for the finish.
 */
using UnityEngine;

public class SimplePlatformController : MonoBehaviour {

	[HideInInspector] public bool facingRight = true;			// For determining which way the player is currently facing.
	[HideInInspector] public bool jump = true;					// Condition for whether the player should jump.
	[HideInInspector] public bool inventoryFull = false;
	
	public Transform groundCheck;		
	public float moveForce = 365f;	
	public float maxSpeed = 5f;	
	
	public float jumpForce = 1000f;	
	
	public int livesMax = 3;
	public int lives = 3;
	[HideInInspector] public bool canMove = false;

	private bool grounded = false;
	private Animator anim;
	private Rigidbody2D rb2d;
	private int step;
	public GameObject inventory;

	public GameObject bleusGex;

	private GameObject[] lifes;
	
	void Awake(){
		anim = GetComponent<Animator>();
		rb2d = GetComponent<Rigidbody2D>();
	}
	
	
	void Update(){

		// True when the line from the player to groundCheck hits a collider on the layer named
		// "Ground"; the shift turns that layer index into a single-bit mask.
		grounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));  
		// Counts frames since the last life was lost, or since the scene started; loseLife reads
		// and resets it.
		step++;
		if (Input.GetButtonDown ("Jump") && grounded && canMove) {
			jump = true;
		}

		endGame();
	}
	
	void Start(){
		// The field starts true, so clearing it here keeps FixedUpdate from firing a jump on its
		// first step.
		jump = false;
	}
	
	void FixedUpdate (){
		if (canMove) {
			float h = Input.GetAxis("Horizontal");
			
			anim.SetFloat("Speed", Mathf.Abs(h));
			
			// Force is added only while the velocity along the input direction is under maxSpeed:
			// with h = 1 and a velocity of 5 against a maxSpeed of 5 no force is added, while
			// input against the motion makes the product negative and always pushes.
			if (h * rb2d.velocity.x < maxSpeed)
				rb2d.AddForce(Vector2.right * h * moveForce);
			
			// Caps horizontal speed at maxSpeed, keeping its sign and leaving the vertical
			// velocity alone.
			if (Mathf.Abs(rb2d.velocity.x) > maxSpeed)
				rb2d.velocity = new Vector2 (Mathf.Sign (rb2d.velocity.x) * maxSpeed, rb2d.velocity.y);
			
			if (h > 0 && !facingRight)
				Flip ();
			else if (h < 0 && facingRight)
				Flip ();
			
			if (jump) { 
				anim.SetTrigger ("Jump");
				rb2d.AddForce(new Vector2(0f, jumpForce));
				jump = false;
			}
		}
	}
	
	void Flip (){
		if (canMove) {
			facingRight = !facingRight;
			
			Vector3 theScale = transform.localScale;
			theScale.x *= -1;
			transform.localScale = theScale;
		}
	}

	public void loseLife(){
		// Hits within 200 frames of the last loss, or of scene start, are ignored, so repeated
		// contact costs one life.
		if (step > 200){
			lives--;
			step = 0;

			// At zero the level reloads and lives go back to livesMax; at 2 or 1 every object
			// tagged Life3 or Life2 is destroyed, and any other count removes nothing.
			if (lives == 0){				
				Application.LoadLevel (Application.loadedLevel);
				refillLives();
				
			}else if (lives == 2){
				lifes = GameObject.FindGameObjectsWithTag("Life3");
				foreach (GameObject currentLife in lifes){
					Destroy(currentLife);
				}
			}else if (lives == 1){
				lifes = GameObject.FindGameObjectsWithTag("Life2");
				foreach (GameObject currentLife in lifes){
					Destroy(currentLife);
				}
			}
			
		}
	}

	public void refillLives(){
		lives = livesMax;
	}

	public void stopMoving(){
		canMove = false;
	}

	public void continueMoving(){
		canMove = true;
	}

	public void completeInventory(){
		inventoryFull = true;
	}

	private void endGame(){
		if (inventoryFull) {
			Debug.Log ("GOT THE THINGS");
			// Index 0 of a Vector3 is its x component.
			float xPosition = transform.position [0];
			// This is checked every frame from Update once the inventory is full. The final
			// character appears once at a fixed point when x is within 1 unit of the origin, and
			// stopMoving keeps it from appearing again.
			if (canMove && xPosition >= -1 && xPosition <= 1) {
				Debug.Log("In position");
				stopMoving();

				Instantiate(bleusGex, new Vector2(0.14f,3.91f), Quaternion.identity);
			}
		}
	}
	
}
