/*
 * At Start, unparents four assigned objects so they sit at the scene root and no longer follow
 * this object's transform.
 */
using UnityEngine;
using UnityEngine.UI;

public class DetachButtons : MonoBehaviour
{
    public GameObject Cameras;
    public GameObject UniStorm;
    public GameObject CarButtons;
    public GameObject UIcam;

    void Start()
    {
        Cameras.transform.parent = null;
        CarButtons.transform.parent = null;
        UniStorm.transform.parent = null;
        UIcam.transform.parent = null; 
    }

    void Update()
    {
        
    }
}
