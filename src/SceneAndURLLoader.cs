/*
 * Button handlers that load a scene after turning off the child pause menu, or open a web page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneAndURLLoader : MonoBehaviour
{
    
    private PauseMenu m_PauseMenu;
    
    void Awake()
    {
        // Found once here, so a PauseMenu must sit on this object or a child before SceneLoad
        // runs.
        m_PauseMenu = GetComponentInChildren<PauseMenu>();
    }

    public void SceneLoad(string sceneName)
    {
        m_PauseMenu.MenuOff();
        SceneManager.LoadScene(sceneName);
    }
    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }
}
