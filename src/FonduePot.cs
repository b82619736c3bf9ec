/*
 * Spawns an inventory object at a fixed point when the player enters this trigger while holding
 * Fire1.
 */
using UnityEngine;
using UnityEngine.UI;

public class FonduePot : MonoBehaviour {

    public GameObject inventory;
    public GameObject garlic;
    public GameObject tomato;
    public GameObject potato;
    public GameObject eggs;
    public GameObject salt;
    public GameObject sugar;
    public GameObject herbs;
    public GameObject pretzel;
    public GameObject wine;
    public GameObject bread;
    public GameObject crackers;

    /// <summary>
    /// World position where the inventory copy appears.
    /// </summary>
    Vector2 place = new Vector2(.5f, .5f);


    void OnTriggerEnter2D(Collider2D other)
    {
        // Fire1 must already be held when the player enters, since nothing here checks the button
        // while the player stays inside.
        if (other.gameObject.CompareTag("Player") && Input.GetButton("Fire1"))
        {
            Debug.Log("Right Button Pressed");
            Instantiate(inventory, place, Quaternion.identity);
        }
    }
}
