using UnityEngine;

// The desktop player's motion input; the immersive rig removes it.
public class MotionCommander : MonoBehaviour
{
}
