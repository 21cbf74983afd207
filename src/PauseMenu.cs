using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// Closes the menu and sets the time scale back to 1, so the scene loaded next doesn't open
    /// frozen.
    /// </summary>
    public void MenuOff()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1f;
    }
}
