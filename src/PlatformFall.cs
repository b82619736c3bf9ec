using UnityEngine;
using UnityEngine.UI;

public class PlatformFall : MonoBehaviour {

    private Rigidbody2D rb2d;

    public float fallDelay = 1f;

	// Use this for initialization
	void Awake () {
        rb2d = GetComponent<Rigidbody2D>();      
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //Everything below is for if the platfrom becomes physics-based after being activated
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("Player")){

            // Every player contact schedules another Fall, and repeat calls only set isKinematic
            // to false again.
            Invoke("Fall", fallDelay);
        }   
    }

    void Fall()
    {
        // Clearing kinematic hands the body to physics, so gravity and collisions now move it.
        rb2d.isKinematic = false;
    }
}
