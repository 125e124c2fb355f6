using System.Collections.Generic;

using UnityEngine;

public class ObjectEditor : MonoBehaviour
{
    public enum EditMode { Idle, Move, Rotate, Scale }

    [SerializeField] private WorldClientUIManager worldClientUIManager = null;
    [SerializeField] private WorldEditor.CreateMode createMode = WorldEditor.CreateMode.None;
    [SerializeField] private EditMode editMode = EditMode.Idle;

    private GameObject target = null;
    private List<IObjectInteractionListener> listeners = new List<IObjectInteractionListener>();

    protected void Start()
    {
        worldClientUIManager.SetObjectEditor(this);
    }

    public WorldEditor.CreateMode GetCreateMode()
    {
        return createMode;
    }

    public EditMode GetEditMode()
    {
        return editMode;
    }

    public WorldObject[] GetWorldObjects()
    {
        return FindObjectsByType<WorldObject>(FindObjectsSortMode.None);
    }

    public void SetTarget(GameObject newTarget)
    {
        var oldTarget = target;
        target = newTarget;
        foreach(var listener in listeners) {
            listener.OnEditTargetChanged(newTarget, oldTarget);
        }
    }

    public void SetTargetTexture(string uri, string assetID, string collectionURI)
    {
        var worldObject = target.GetComponent<WorldObject>();
        worldObject.textureURI.Value = uri;
        worldObject.textureAssetID.Value = assetID;
        worldObject.textureCollectionURI.Value = collectionURI;
    }

    public void AddObjectInteractionListener(IObjectInteractionListener listener)
    {
        listeners.Add(listener);
    }

    public void SelectObject(WorldObject o)
    {
        foreach(var listener in listeners) {
            listener.OnObjectSelected(o);
        }
    }

    public void EnterProximityZone(WorldObject o, ProximityZone zone)
    {
        foreach(var listener in listeners) {
            listener.OnObjectProximityZoneEntered(o, zone);
        }
    }

    public void ExitProximityZone(WorldObject o, ProximityZone zone)
    {
        foreach(var listener in listeners) {
            listener.OnObjectProximityZoneExited(o, zone);
        }
    }
}
