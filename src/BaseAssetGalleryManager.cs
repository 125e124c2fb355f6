using UnityEngine;

// A gallery of the asset thumbnails under it: shows those whose content type passes the filter and
// tells the subclass of the selection.
public abstract class BaseAssetGalleryManager : MonoBehaviour
{
    private AssetThumbnailController selected = null;

    protected abstract bool FilterContentType(string contentType);

    protected abstract void OnDeselected(AssetThumbnailController thumbnail);

    protected abstract void OnSelected(AssetThumbnailController thumbnail);

    protected void OnEnable()
    {
        foreach(var thumbnail in GetComponentsInChildren<AssetThumbnailController>(true)) {
            thumbnail.gameObject.SetActive(FilterContentType(thumbnail.GetContentType()));
        }
    }

    public void Select(AssetThumbnailController thumbnail)
    {
        if(selected != null) {
            OnDeselected(selected);
        }
        selected = thumbnail;
        OnSelected(thumbnail);
    }
}
