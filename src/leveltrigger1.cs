/*
 * Any collider entering this trigger loads the scene at build index 3, as leveltrigger does.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class leveltrigger1 : MonoBehaviour
{
    public leveltrigger1()
    {
    }

    public virtual void OnTriggerEnter()
    {
        Application.LoadLevel(3);
    }

    public virtual void Main()
    {
    }
}
