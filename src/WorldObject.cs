using Unity.Netcode;

using UnityEngine;
using UnityEngine.EventSystems;

public class WorldObject : NetworkBehaviour, IPointerClickHandler
{
    public NetworkVariable<string> objectName = new NetworkVariable<string>("");
    public NetworkVariable<string> objectText = new NetworkVariable<string>("");
    public NetworkVariable<bool> contentOnInteraction = new NetworkVariable<bool>();
    public NetworkVariable<bool> contentOnProximity = new NetworkVariable<bool>();
    public NetworkVariable<string> textureURI = new NetworkVariable<string>();
    public NetworkVariable<string> textureAssetID = new NetworkVariable<string>();
    public NetworkVariable<string> textureCollectionURI = new NetworkVariable<string>();

    public void OnPointerClick(PointerEventData eventData)
    {
        FindFirstObjectByType<ObjectEditor>().SelectObject(this);
    }
}
