using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    /// <summary>
    /// Keeps the camera at the offset to the target it had at Start.
    /// </summary>
    public class ER_CameraController : MonoBehaviour
    {
        public Transform target;
        private Vector3 offset;

        void Start()
        {
            offset = transform.position - target.position;
        }

        void LateUpdate()
        {
            transform.position = target.position + offset;
        }
    }
}
