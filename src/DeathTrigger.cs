using UnityEngine;

//Attached to the trigger that puts the player back on the starting platform after falling in the water 
public class DeathTrigger : MonoBehaviour {


	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.CompareTag("Player")){
            Application.LoadLevel(Application.loadedLevel); //both lines reset the current scene, reseting the game
            // The load completes after this frame, so this still reaches the player already in the
            // scene.
            GameObject.FindGameObjectWithTag ("Player").GetComponent<SimplePlatformController> ().refillLives ();
			}

    }
}
