// Stand-in for the bought minimap asset's component, which the project doesn't hold: only the header text ZoneChanger writes.
using UnityEngine;
using UnityEngine.UI;

public class uGUIMinimap : MonoBehaviour
{
    public Text headerAreaText;
}
