using UnityEngine;

/// <summary>
/// Pickup that makes the player invincible when touched. The pickup is then removed.
/// </summary>
public class EnemyDrop : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			// SendMessage reaches ER_PlayerController.Invincible on the player object.
			col.SendMessage("Invincible");
			Destroy(gameObject);
		}
	}

}
