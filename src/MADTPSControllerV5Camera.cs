using UnityEngine;

// The desktop player's third-person camera rig; the immersive rig removes it.
public class MADTPSControllerV5Camera : MonoBehaviour
{
}
