/*
 * Creates a copy of the menu canvas prefab when this object wakes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MenuSceneLoader :MonoBehaviour {

	public GameObject menuUI; //UI canvas.

	private GameObject m_Go;

	void Awake() {
		// m_Go starts null, so each component makes one copy.
		if (m_Go == null)
		{
			m_Go = Instantiate(menuUI);   
		}
	}

}
