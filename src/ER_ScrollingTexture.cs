/*
 * Scrolls the renderer's main texture vertically with game time, downward by default and upward
 * when reverse is set, until StopScript halts it.
 */
using UnityEngine;

public class ER_ScrollingTexture : MonoBehaviour {

	public float scrollSpeed;
	private bool canExecute = true;
    public bool reverse;

    void FixedUpdate()
    {
        if (canExecute == true)
        {
            if (reverse == true)
            {
                // The offset is absolute rather than accumulated: a speed of 0.5 at 4 seconds
                // gives 2.
                float offset = Time.time * scrollSpeed;
                GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, offset);
            }
            else
            {
                float offset = Time.time * scrollSpeed;
                GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, -offset);
            }
        }
    }

	void StopScript ()
	{
		// Freezes the texture at its last offset; nothing sets canExecute back to true.
		canExecute = false;
	}
}
