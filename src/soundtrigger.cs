/*
 * Each collider entering this trigger spawns a new copy of SoundFile at this object's position and
 * rotation.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class soundtrigger : MonoBehaviour
{
    public GameObject SoundFile;

    public soundtrigger()
    {
    }

    public virtual void OnTriggerEnter()
    {
        UnityEngine.Object.Instantiate(SoundFile, this.transform.position, this.transform.rotation);
    }

    public virtual void Main()
    {
    }
}
