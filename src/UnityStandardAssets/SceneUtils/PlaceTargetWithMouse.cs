/*
 * On each left click, casts a ray from the main camera through the mouse position. It moves this
 * object to the hit point, raised along the surface normal. It then passes its transform to a
 * SetTarget method on setTargetOn.
 */
using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;
        public float surfaceOffset = 1.5f;

        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {

                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    // With an offset of 1.5, a hit on flat ground at y = 0 puts the object at y =
                    // 1.5.
                    transform.position = hit.point + hit.normal * surfaceOffset;
                    if (setTargetOn != null)
                    {
                        // SendMessage calls SetTarget on any component of setTargetOn that defines
                        // it.
                        setTargetOn.SendMessage("SetTarget", transform);
                    }
                }
            }
        }
    }
}
