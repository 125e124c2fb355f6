/*
 * Shows a texture or tint on its required RawImage and activates the linked texture panel when
 * clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent (typeof (RawImage))]
public class TexturePreviewController : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] public TexturePanelManager texturePanel;

    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log(eventData);
        texturePanel.gameObject.SetActive(true);
    }

    public void SetColor(Color color)
    {
        // The RawImage color tints the texture it shows.
        GetComponent<RawImage>().color = color;
    }

    public void SetTexture(Texture2D tex)
    {
        GetComponent<RawImage>().texture = tex;
    }
}
