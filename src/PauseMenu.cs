using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    // Switches the pause menu off: its object hidden and game time running again.
    public void MenuOff()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1f;
    }
}
