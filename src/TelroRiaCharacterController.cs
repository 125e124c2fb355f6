using UnityEngine;

// The desktop player's character controller; the immersive rig removes it.
public class TelroRiaCharacterController : MonoBehaviour
{
}
