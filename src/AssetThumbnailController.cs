using UnityEngine;
using UnityEngine.EventSystems;

public class AssetThumbnailController : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private string title = null;
    [SerializeField] private string assetID = null;
    [SerializeField] private string assetURI = null;
    [SerializeField] private string collectionURI = null;
    [SerializeField] private string contentType = null;

    public string GetTitle()
    {
        return title;
    }

    public string GetAssetID()
    {
        return assetID;
    }

    public string GetAssetURI()
    {
        return assetURI;
    }

    public string GetCollectionURI()
    {
        return collectionURI;
    }

    public string GetContentType()
    {
        return contentType;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        GetComponentInParent<BaseAssetGalleryManager>().Select(this);
    }
}
