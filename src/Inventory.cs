using UnityEngine;

//Attached to the player and counts the items that the player picks up
public class Inventory : MonoBehaviour {

	public GameObject[] items;


	//Bool for each item that switches to true once the player has that item
	private bool  garlic  = false;    
	private bool  tomato  = false;  
	private bool  potato  = false;  
	private bool  eggs  = false;  
	private bool  salt  = false;  
	private bool  sugar  = false;    
	private bool  herbs   = false;
    	private bool pretzel = false;
    private bool wine = false;

    private bool bread = false;
    private bool crackers = false;
	void OnTriggerEnter2D (Collider2D other){

		if(other.gameObject.CompareTag("Collectible")){


			// Matching is on the exact runtime name, so each item must be a spawned clone of a
			// prefab with that name. A renamed prefab or an item placed in the scene never sets
			// its flag.
			if (other.name == "Garlic(Clone)") {                 
				garlic = true;
			} else if (other.name == "Tomato(Clone)") {              
				tomato = true;
			} else if (other.name == "Potato(Clone)") {               
				potato = true;
			} else if (other.name == "Eggs(Clone)") {             
				eggs = true;
			} else if (other.name == "Salt(Clone)") {                // this switches to true when that item is collected             
				salt = true;
			} else if (other.name == "Sugar(Clone)") {              
				sugar = true;
			} else if (other.name == "Herbs(Clone)") {              
				herbs = true;
            }
            else if (other.name == "Pretzel(Clone)")
            {
                pretzel = true;
            }
            else if (other.name == "Wine(Clone)")
            {
                wine = true;
            }
            else if (other.name == "Bread(Clone)")
            {
                bread = true;
            }
            else if (other.name == "Crackers(Clone)")
            {
                crackers = true;
            }


            // Every Collectible is destroyed, even one whose name matches no check above.
            Destroy (other.gameObject);       

			// the item is destroyed when it collides with the player         
		}
	}
       void Update(){                        
		// The flags never reset, so once all eleven are true, completeInventory and the log run on
		// every later frame.
		if (garlic && tomato &&       
			potato && eggs && salt &&             
			sugar && herbs && pretzel &&
			wine && bread && crackers)       
		{                         
			// when all these fields are true it must mean that they've been collected             
			GameObject.FindGameObjectWithTag("Player").GetComponent<SimplePlatformController>().completeInventory();             
			// then run the player script to mark that they've collected everything on the list             
			Debug.Log("found all the things!");
		} 

	}

}
