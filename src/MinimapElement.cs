/*
 * Scales this object with the minimap camera's zoom.
 */
using UnityEngine;

public class MinimapElement : MonoBehaviour {
	Camera minimapCamera;

	void Start () {
		minimapCamera = GameObject.FindGameObjectWithTag("MinimapCamera").GetComponent<Camera>();
	}

	void Update () {
		// X and Z are size/5 and Y is size/10, so an orthographic size of 50 gives a scale of (10,
		// 5, 10).
		transform.localScale = new Vector3(minimapCamera.orthographicSize / 5, minimapCamera.orthographicSize / 10, minimapCamera.orthographicSize / 5);
	}
}
