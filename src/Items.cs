using UnityEngine;
using System.Collections.Generic;

//We are spawning obstacles at the start of each level that must be avoided to collect the items on the item list
public class Items : MonoBehaviour
{

    public GameObject lizard1;                    
    public GameObject lizard2;                    
    public GameObject lizard3;                    
    public GameObject lizard4;


    public GameObject spider1;                    
    public GameObject spider2;                    
    public GameObject spider3;  


    public GameObject mouse1;                    
    public GameObject mouse2;                    
    public GameObject mouse3;                    
    public GameObject mouse4;

    /// <summary>
    /// Any picked index up to 19 is read, so fewer than 20 entries can throw
    /// IndexOutOfRangeException.
    /// </summary>
    public Transform[] EnemySpawn;
    //The transform that the enemies will spawn at

    void Start()
    {
                                                    
        List<int> list = new List<int>();         // the values are added to the list so that no duplicate are selected for an enemy placement 
                                                  //(it's insurance in case a rare instance happens of two numbers being the same)
        for (int i = 0; i < 20; i++)             //the transform options for each enemy, add these numbers to the list
        {
            list.Add(i);
        }
        // listLen must stay equal to list.Count. Integer Random.Range excludes its max, so each
        // pick stays in range.
        int listLen = 20;

        // Drawing without replacement gives eleven distinct spawn indices. The first pick is from
        // 0 to 19 and the eleventh from 0 to 9, with listLen at 10.
        int choose = Random.Range(0, listLen);
        int one = list[choose];
        list.RemoveAt(choose);
        listLen--;

        choose = Random.Range(0, listLen);
        int two = list[choose];
        list.RemoveAt(choose);
        listLen--;

        choose = Random.Range(0, listLen);
        int three = list[choose];
        list.RemoveAt(choose);
        listLen--;

        choose = Random.Range(0, listLen);
        int four = list[choose];
        list.RemoveAt(choose);
        listLen--;

        choose = Random.Range(0, listLen);
        int five = list[choose];
        list.RemoveAt(choose);
        listLen--;

        choose = Random.Range(0, listLen);
        int six = list[choose];
        list.RemoveAt(choose);
        listLen--;

        choose = Random.Range(0, listLen);
        int seven = list[choose];
        list.RemoveAt(choose);
        listLen--;

        choose = Random.Range(0, listLen);
        int eight = list[choose];
        list.RemoveAt(choose);
        listLen--;

        choose = Random.Range(0, listLen);
        int nine = list[choose];
        list.RemoveAt(choose);
        listLen--;

        choose = Random.Range(0, listLen);
        int ten = list[choose];
        list.RemoveAt(choose);
        listLen--;

        choose = Random.Range(0, listLen);
        int eleven = list[choose];
        list.RemoveAt(choose);
        listLen--;


        //this is the part that instantiates the enemies
        for (int i = 0; i < 20; i++)              //Enemies are assigned to the room's transforms at random based on the method above so that 
										          //they aren't always in the same place.
           
        {                                    

           
            // Each i matches at most one picked value, so a spawn point holds at most one enemy;
            // nine of the twenty points stay empty.
            if (i == one)
            {
                Instantiate(lizard1, EnemySpawn[i].position, Quaternion.identity);           //the transforms are stamped with the enemies(gameObjects)
            }
            else if (i == two)
            {
                Instantiate(lizard2, EnemySpawn[i].position, Quaternion.identity);
            }
            else if (i == three)
            {
                Instantiate(lizard3, EnemySpawn[i].position, Quaternion.identity);
            }
            else if (i == four)
            {
                Instantiate(lizard4, EnemySpawn[i].position, Quaternion.identity);
            }
            else if (i == five)
            {
                Instantiate(spider1, EnemySpawn[i].position, Quaternion.identity);
            }
            else if (i == six)
            {
                Instantiate(spider2, EnemySpawn[i].position, Quaternion.identity);
            }
            else if (i == seven)
            {
                Instantiate(spider3, EnemySpawn[i].position, Quaternion.identity);
            }
            else if (i == eight)
            {
                Instantiate(mouse1, EnemySpawn[i].position, Quaternion.identity);
            }
            else if (i == nine)
            {
                Instantiate(mouse2, EnemySpawn[i].position, Quaternion.identity);
            }
            else if (i == ten)
            {
                Instantiate(mouse3, EnemySpawn[i].position, Quaternion.identity);
            }
            else if (i == eleven)
            {
                Instantiate(mouse4, EnemySpawn[i].position, Quaternion.identity);
            }



        }
    }
}
