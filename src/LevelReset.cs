/*
 * Clicking this UI element reloads the current scene asynchronously through the legacy Application
 * level API.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LevelReset : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData data)
    {
        Application.LoadLevelAsync(Application.loadedLevelName);
    }

    void Update()
    {
    }
}
