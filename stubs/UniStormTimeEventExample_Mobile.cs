// Stand-in for the time-of-day asset's time-event component, which the project doesn't hold: only its enabled flag is used.
using UnityEngine;

public class UniStormTimeEventExample_Mobile : MonoBehaviour
{
}
