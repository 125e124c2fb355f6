using Unity.Netcode;

using UnityEngine;

// A trigger under a world object: tells the editor when the local player enters or leaves it.
public class ProximityZone : MonoBehaviour
{
    protected void OnTriggerEnter(Collider other)
    {
        if(IsLocalPlayer(other)) {
            FindFirstObjectByType<ObjectEditor>().EnterProximityZone(GetComponentInParent<WorldObject>(), this);
        }
    }

    protected void OnTriggerExit(Collider other)
    {
        if(IsLocalPlayer(other)) {
            FindFirstObjectByType<ObjectEditor>().ExitProximityZone(GetComponentInParent<WorldObject>(), this);
        }
    }

    private bool IsLocalPlayer(Collider other)
    {
        var player = other.GetComponentInParent<NetworkObject>();
        return player != null && player.IsLocalPlayer;
    }
}
