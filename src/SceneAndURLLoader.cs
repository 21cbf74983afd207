/*
 * Loads a scene by name or opens a URL; before a load, it turns off the PauseMenu found under this
 * object.
 */
using UnityEngine;

public class SceneAndURLLoader : MonoBehaviour
{
    PauseMenu m_PauseMenu;

    void Awake()
    {
        // Looked up once here, so SceneLoad needs a PauseMenu on this object or one of its
        // children.
        m_PauseMenu = GetComponentInChildren<PauseMenu>();
    }

    public void SceneLoad(string sceneName)
    {
		m_PauseMenu.MenuOff ();
        Application.LoadLevel(sceneName);
    }

    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }

}
