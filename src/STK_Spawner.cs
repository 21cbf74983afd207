using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Spawns spawnTotal copies of spawnObject at spawnPoint; with respawn on, starts another round
/// once the newest copy is destroyed and respawnTimer seconds pass.
/// </summary>
public class STK_Spawner : MonoBehaviour
{

    public Transform spawnPoint;        // where the spawnObject is going to spawn
    public Transform spawnObject;       // some kind of object being spawned, a top down game, a shmup, or a tile based game.

    public int spawnTotal;              // the amount you would like to spawn.
    public int timeBetweenSpawn;        // the amount of time that you would like to wait to spawn them. 
    public bool respawn;                // if you want to respawn something over/over again.
    private bool respawning;            // respawning boolean default starting at false
    public float respawnTimer;          // time it takes to spawn it again/respawn it.
    public float timer;                 // amount of time it takes before spawning, for example you killed the object a few seconds before you want
                                        // rest respawnTimer

    public Transform spawnCheck;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(SpawnGameObject());
    }

    // Update is called once per frame
    void Update()
    {

        if (respawn == true)
        {
            // A destroyed object compares equal to null in Unity, so the timer only counts after a
            // round ends and the newest copy is gone.
            if (respawning == true && spawnCheck == null)                 // in the beginning we will not have spawned anything, and the respawning is default false.
            {                                                           // it will run the timer untill we get where the timer when we want to respawn.
                timer += 1 * Time.deltaTime;
            }
            

            if (respawnTimer <= timer && spawnCheck == null)        // when the respawn timer is lower or equal than the timer, set the respawning to false, reset the timer
            {                                                       // atm what the code says, is that the respawn time has to be more than the timer to not fire. 
                respawning = false;                                 // if the respawn time is 2 seconds before the spawnobject shall be destroyed, so we have a respawnTimer for that
                // Clearing respawning stops the timer until the new round finishes.
                timer = 0f;                                         // then the actual time were going to respawn the item the time will exceed the respawnTimer, 
                StartCoroutine(SpawnGameObject());                  // wait for the interval and spawn the object.

            }
        }
    }

    IEnumerator SpawnGameObject()
    {
        int x = 0;
        while (x < spawnTotal)
        {
            // spawnCheck keeps only the newest copy, so earlier copies can still be alive when a
            // respawn starts.
            spawnCheck = Instantiate(spawnObject, spawnPoint.transform.position, spawnPoint.transform.rotation);
            // The wait also follows the last spawn: spawnTotal 3 and timeBetweenSpawn 2 spawn at
            // 0, 2 and 4 s and end the round at 6 s.
            yield return new WaitForSeconds(timeBetweenSpawn);
            x++;
        }
        respawning = true;
    }




}
