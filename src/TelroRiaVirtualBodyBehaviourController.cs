using UnityEngine;

// Drives the desktop player's virtual body; the immersive rig removes it.
public class TelroRiaVirtualBodyBehaviourController : MonoBehaviour
{
}
