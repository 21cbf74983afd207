/*
 * Each public method crossfades one named clip on the Animation of its own GameObject, taking the
 * clip names and durations from its fields. Shoot and Ready run coroutines that wait in scaled
 * time and then return to Run. Ready also calls levelManager.StartGame before that, so
 * levelManager must be set before Ready is used.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the runner's clips on the player model's Animation. Ready starts the run once its clip has
/// played for readyDuration seconds.
/// </summary>
public class ER_AnimationController : MonoBehaviour
{
    [HideInInspector]
    public string runAnimationName;
    [HideInInspector]
    public string jumpAnimationName;
    [HideInInspector]
    public string slideAnimationName;
    [HideInInspector]
    public string shootAnimationName;
    [HideInInspector]
    public string dieAnimationName;
    [HideInInspector]
    public string readyAnimationName;
    [HideInInspector]
    public float shootDuration;
    [HideInInspector]
    public float readyDuration;
    public ER_GameManager levelManager;

    public void Run()
    {
        GetComponent<Animation>().CrossFade(runAnimationName);
    }

    public void RunFromSlide()
    {
        Run();
    }

    public void Jump()
    {
        GetComponent<Animation>().CrossFade(jumpAnimationName);
    }

    public void Slide()
    {
        GetComponent<Animation>().CrossFade(slideAnimationName);
    }

    public void Dead()
    {
        GetComponent<Animation>().CrossFade(dieAnimationName);
    }

    /// <summary>
    /// Calling Shoot again before the wait ends starts a second coroutine, so Run is called once
    /// for each pending shot.
    /// </summary>
    public void Shoot()
    {
        StartCoroutine(ShootThenRun());
    }

    public void Ready()
    {
        StartCoroutine(ReadyThenStart());
    }

    IEnumerator ShootThenRun()
    {
        GetComponent<Animation>().CrossFade(shootAnimationName);
        yield return new WaitForSeconds(shootDuration);
        Run();
    }

    IEnumerator ReadyThenStart()
    {
        GetComponent<Animation>().CrossFade(readyAnimationName);
        yield return new WaitForSeconds(readyDuration);
        levelManager.StartGame();
        Run();
    }
}
