// Stand-in for XR Core Utils' XROrigin: it holds what is set on it.
using UnityEngine;

namespace Unity.XR.CoreUtils
{
    public class XROrigin : MonoBehaviour
    {
        public enum TrackingOriginMode { NotSpecified, Device, Floor }

        public Camera Camera;
        public float CameraYOffset;
        public GameObject CameraFloorOffsetObject, Origin;
        public TrackingOriginMode RequestedTrackingOriginMode;
    }
}
