using UnityEngine;

public interface IObjectInteractionListener
{
    void OnEditTargetChanged(GameObject newTarget, GameObject oldTarget);

    void OnObjectSelected(WorldObject o);

    void OnObjectProximityZoneEntered(WorldObject o, ProximityZone zone);

    void OnObjectProximityZoneExited(WorldObject o, ProximityZone zone);
}
