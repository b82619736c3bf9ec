/*
 * Restarts a level when this UI element is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LevelReset : MonoBehaviour, IPointerClickHandler{

	public void OnPointerClick(PointerEventData data)  
	{
		// Uses the path of the loaded scene at index 0.
		SceneManager.LoadScene (SceneManager.GetSceneAt(0).path);    // reloads the current scene
	}



	void Update () {
	
	}
}
