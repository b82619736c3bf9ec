/*
 * Builds the level once at Start, starting from the manager's own position. Spawn lays a chain of
 * maxPlatforms platforms stepping right, and SpawnRedux lays a chain of the same length stepping
 * left. Each platform is one of three prefabs picked at random, with two edge objects placed above
 * it. Items runs last, so its search by tag also sees objects that were instantiated by the two
 * chains.
 */
using UnityEngine;

public class SpawnManager : MonoBehaviour {
	public GameObject platform;
	public GameObject platform2;
	public GameObject platform3;
	public GameObject enemySpawn;
	public GameObject edge;
	public float horizontalMin;
	public float horizontalMax;
	public float verticalMin;
	public float verticalMax;
	/// <summary>
	/// Anchor of the right-hand chain; after each platform it moves to that platform, so every
	/// offset is relative to the previous platform.
	/// </summary>
	private Vector2 originPosition;
	/// <summary>
	/// Same role as originPosition for the left-hand chain.
	/// </summary>
	private Vector2 originRedux;
	public float platformLength;
	public float platformHeight;
	/// <summary>
	/// Shared by both chains: while it is false the next platform is lowered by an extra quarter of
	/// platformHeight, so only the first platform of each chain gets the drop.
	/// </summary>
	private bool firstDone = false;
	public int maxPlatforms = 20;
	private int count = 1;
	/// <summary>
	/// Random roll, reused for every platform, that picks the prefab.
	/// </summary>
	private int temp;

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

	// Use this for initialization
	void Start () {
		originPosition = transform.position;
		originRedux = transform.position;
		Spawn ();
		SpawnRedux ();
		Items ();
	
	}

	private void Spawn(){
		for (int i = 0; i < maxPlatforms; i++) {
			if (firstDone){
				// The step is platformLength plus a tenth of a random horizontal value, and the
				// rise is a tenth of a random vertical value. For example, with platformLength 4
				// and a horizontal range of 10 to 20, each platform lands 5 to 6 units right of
				// the last.
				Vector2 newPosition = originPosition + new Vector2(platformLength + Random.Range(horizontalMin, horizontalMax)/10, Random.Range(verticalMin, verticalMax)/10);
				// Across 0..999, the remainders 0, 1 and 2 occur 334, 333 and 333 times, so the
				// three prefabs are picked about equally often.
				temp = Random.Range(0,1000);
				if(temp%3 == 0){
					Instantiate(platform, newPosition, Quaternion.identity);
					// Edges sit 1.6 units to each side of the platform position and 5 units above
					// it.
					Instantiate(edge, newPosition + new Vector2(-1.6f,5), Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(1.6f,5), Quaternion.identity);
				}else if(temp%3 == 1){
					Instantiate(platform3, newPosition, Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(-1.6f,5), Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(1.6f,5), Quaternion.identity);
				}else{
					Instantiate(platform2, newPosition, Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(-1.6f,5), Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(1.6f,5), Quaternion.identity);
				}
				originPosition = newPosition;
			}else{
				// The first platform also drops by platformHeight * 0.25; a height of 2, for
				// example, lowers it by 0.5.
				Vector2 newPosition = originPosition + new Vector2(platformLength + Random.Range(horizontalMin, horizontalMax)/10, Random.Range(verticalMin, verticalMax)/10 - platformHeight*0.25F);
				temp = Random.Range(0,1000);
				if(temp%3 == 0){
					Instantiate(platform, newPosition, Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(-1.6f,5), Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(1.6f,5), Quaternion.identity);
				}else if(temp%3 == 1){
					Instantiate(platform3, newPosition, Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(-1.6f,5), Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(1.6f,5), Quaternion.identity);
				}else{
					Instantiate(platform2, newPosition, Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(-1.6f,5), Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(1.6f,5), Quaternion.identity);
				}
				originPosition = newPosition;
			}
			// Set after the first pass, so every later platform takes the branch above.
			firstDone = true;
			count = count + 1;
		}
	}

	private void SpawnRedux(){
		// Reset because Spawn left it true; this gives the left chain's first platform the same
		// drop.
		firstDone = false;
		for (int i = 0; i < maxPlatforms; i++) {
			if (firstDone){
				// Mirrors Spawn with the horizontal step negated, so this chain extends left; the
				// vertical offset is unchanged.
				Vector2 newPosition = originRedux + new Vector2(-platformLength - Random.Range(horizontalMin, horizontalMax)/10, Random.Range(verticalMin, verticalMax)/10);
				temp = Random.Range(0,1000);
				if(temp%3 == 0){
					Instantiate(platform, newPosition, Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(-1.6f,5), Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(1.6f,5), Quaternion.identity);
				}else if(temp%3 == 1){
					Instantiate(platform3, newPosition, Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(-1.6f,5), Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(1.6f,5), Quaternion.identity);
				}else{
					Instantiate(platform2, newPosition, Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(-1.6f,5), Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(1.6f,5), Quaternion.identity);
				}
				originRedux = newPosition;
			}else{
				Vector2 newPosition = originRedux + new Vector2(-platformLength - Random.Range(horizontalMin, horizontalMax)/10, Random.Range(verticalMin, verticalMax)/10 - platformHeight*0.25F);
				temp = Random.Range(0,1000);
				if(temp%3 == 0){
					Instantiate(platform, newPosition, Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(-1.6f,5), Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(1.6f,5), Quaternion.identity);
				}else if(temp%3 == 1){
					Instantiate(platform3, newPosition, Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(-1.6f,5), Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(1.6f,5), Quaternion.identity);
				}else{
					Instantiate(platform2, newPosition, Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(-1.6f,5), Quaternion.identity);
					Instantiate(edge, newPosition + new Vector2(1.6f,5), Quaternion.identity);
				}
				originRedux = newPosition;
			}
			firstDone = true;
			count = count + 1;
		}
	}

	private void Items(){

		//random number generator.
		int random1 = Random.Range(0,19);
		int random2 = Random.Range(0,19);
		while (random2 == random1) {
			random2 = Random.Range (0, 19);
		}
		int random3 = Random.Range(0,19);
		while (random3 == random2 || random3 == random1) {
			random3 = Random.Range(0,19);
		}
		int random4 = Random.Range(0,19);
		while (random4 == random3 || random4 == random2 || random4 == random1) {
			random4 = Random.Range(0,19);
		}
		int random5 = Random.Range(0,19);
		while (random5 == random4 || random5 == random3 || random5 == random2 || random5 == random1) {
			random5 = Random.Range(0,19);
		}
		int random6 = Random.Range(0,19);
		while (random6 == random5 || random6 == random4 || random6 == random3 || random6 == random2 || random6 == random1) {
			random6 = Random.Range(0,19);
		}
		int random7 = Random.Range(0,19);
		while (random7 == random6 || random7 == random5 || random7 == random4 || random7 == random3 || random7 == random2 || random7 == random1) {
			random7 = Random.Range(0,19);
		}
		int random8 = Random.Range(0,19);
		while (random8 == random7 || random8 == random6 || random8 == random5 || random8 == random4 || random8 == random3 || random8 == random2 || random8 == random1) {
			random8 = Random.Range(0,19);
		}
		int random9 = Random.Range(0,19);
		while (random9 == random8 ||random9 == random8 || random9 == random7 || random9 == random6 || random9 == random5 || random9 == random4 || random9 == random3 || random9 == random2 || random9 == random1) {
			random9 = Random.Range(0,19);
		}
		int random10 = Random.Range(0,19);
		while (random10 == random9 || random10 == random8 || random10 == random7 || random10 == random6 || random10 == random5 || random10 == random4 || random10 == random3 || random10 == random2 || random10 == random1) {
			random10 = Random.Range(0,19);
		}
		int random11 = Random.Range(0,19);
		while (random11 == random10 || random11 == random9 || random11 == random8 || random11 == random7 || random11 == random6 || random11 == random5 || random11 == random4 || random11 == random3 || random11 == random2 || random11 == random1) {
			random11 = Random.Range(0,19);
		}

		// Each pick is compared with the position index of a found object, so a creature appears
		// only when its pick is below items.Length. With fewer than 19 found objects some
		// creatures are skipped, and objects at index 19 or above never get one.
		GameObject[] items = GameObject.FindGameObjectsWithTag ("Respawn");

		for (int i = 0; i < items.Length; i++) { 
			// The picks are distinct, so at most one branch can match any index, and no spot gets
			// two creatures.
			if (i == random1){
				Instantiate(lizard1, items[i].transform.position, Quaternion.identity);
			}else if (i == random2){
				Instantiate(lizard2, items[i].transform.position, Quaternion.identity);
			}else if (i == random3){
				Instantiate(lizard3, items[i].transform.position, Quaternion.identity);
			}else if (i == random4){
				Instantiate(lizard4, items[i].transform.position, Quaternion.identity);
			}else if (i == random5){
				Instantiate(spider1, items[i].transform.position, Quaternion.identity);
			}else if (i == random6){
				Instantiate(spider2, items[i].transform.position, Quaternion.identity);
			}else if (i == random7){
				Instantiate(spider3, items[i].transform.position, Quaternion.identity);
			}else if (i == random8){
				Instantiate(mouse1, items[i].transform.position, Quaternion.identity);
			}else if (i == random9){
				Instantiate(mouse2, items[i].transform.position, Quaternion.identity);
			}else if (i == random10){
				Instantiate(mouse3, items[i].transform.position, Quaternion.identity);
			}else if (i == random11){
				Instantiate(mouse4, items[i].transform.position, Quaternion.identity);
			}
		}
	}
}
