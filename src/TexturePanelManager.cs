/*
 * Specializes the asset gallery for images. It keeps only content types that start with "image".
 * Selecting a thumbnail passes its asset URI, ID and collection URI to the object editor as the
 * target's texture. The action button only hides the panel.
 */
using System;

using Unity.Netcode;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TexturePanelManager : BaseAssetGalleryManager
{
    [SerializeField] private ObjectEditor objectEditor;
    [SerializeField] private Button actionButton = null;

    public void SetObjectEditor(ObjectEditor objectEditor)
    {
        this.objectEditor = objectEditor;
    }

    protected void Awake()
    {
        actionButton.onClick.AddListener(() => {
            this.gameObject.SetActive(false);
        });

        actionButton.enabled = true;
    }

    protected override bool FilterContentType(string contentType)
    {
        // This is a case-sensitive prefix test: "image/png" passes, while "Image/png" and
        // "video/mp4" do not.
        return contentType.StartsWith("image");
    }

    protected void OnActionButtonPressed()
    {
    }

    protected override void OnDeselected(AssetThumbnailController thumbnail)
    {
    }

    protected override void OnSelected(AssetThumbnailController thumbnail)
    {
        Debug.Log("TEXTURE_PANEL SELECTED " + thumbnail.GetTitle() + " " + thumbnail.GetAssetID() + " " + thumbnail.GetCollectionURI());
        objectEditor.SetTargetTexture(thumbnail.GetAssetURI(), thumbnail.GetAssetID(), thumbnail.GetCollectionURI());
    }
}
