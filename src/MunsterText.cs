/*
 * Steps through four dialogue texts on Fire1 presses, then lets the player move again. Update
 * counts frames to space out presses, shows the text that matches the press count, and clears all
 * "Text"-tagged objects once four presses are in.
 */
using UnityEngine;
using UnityEngine.UI;


public class MunsterText : MonoBehaviour {

	public GameObject text1;
	public GameObject text2;

	public GameObject text3;
	public GameObject text4;

	public GameObject church;
	public GameObject fondue;


	public Vector2 textPos;
	private int step = 0;

	GameObject[] texts;   
	int clicks = 0;    


	// Use this for initialization
	void Start () {
		Instantiate (text1, textPos, Quaternion.identity);
	} 

	// Update is called once per frame
	void Update () {     
		// Frames since the last accepted press, so holding Fire1 counts as a new press only every
		// 50 frames.
		step++; 
		if (Input.GetButton ("Fire1") && step>=50) {         
			step=0;       
			clicks++; 
			// clicks equals 4 on one press only, so continueMoving runs once even as later presses
			// raise clicks.
			if(clicks == 4){                        
				GameObject.FindGameObjectWithTag("Player").GetComponent<SimplePlatformController>().continueMoving();  
			}
		} 
		// These branches run every frame, so while clicks holds a value the shown copy is
		// destroyed and made again each frame.
		if (clicks == 1) {                    
			texts = GameObject.FindGameObjectsWithTag ("Text");                    
			foreach (GameObject text in texts) {              
				Destroy (text);             
			}                  
			Instantiate (text2, textPos, Quaternion.identity);   

		} else if (clicks == 2) {                                                       
			texts = GameObject.FindGameObjectsWithTag ("Text");
			foreach (GameObject text in texts) {                       
				Destroy (text);                       
			}            
			Instantiate (text3, textPos, Quaternion.identity);
		} else if (clicks == 3) {                                    

			texts = GameObject.FindGameObjectsWithTag ("Text");                    
			foreach (GameObject text in texts) {              
				Destroy (text);             
			}                       
			Instantiate (text4, textPos, Quaternion.identity);
		} else if (clicks >= 4) {     
			texts = GameObject.FindGameObjectsWithTag ("Text");                    
			foreach (GameObject text in texts) {              
				Destroy (text);             
			}
		}


	}
}
