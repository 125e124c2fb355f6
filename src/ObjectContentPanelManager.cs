/*
 * Shows a titled panel of web content for a world object when it is selected or when a proximity
 * zone tagged "content" is entered. The handlers only store the text and activate the panel.
 * Update later loads that text into the web view.
 */
using System;

using TMPro;
using Vuplex.WebView;

using UnityEngine;
using UnityEngine.UI;

public class ObjectContentPanelManager : MonoBehaviour, IObjectInteractionListener
{
    [SerializeField] public ObjectEditor objectEditor;

    [SerializeField] private TMP_Text title;
    [SerializeField] private TMP_Text text;
    [SerializeField] private CanvasWebViewPrefab web;
    [SerializeField] private Button closeButton = null;

    /// <summary>
    /// Pending text for the web view. Non-null means a load is still owed; Update sets it back to
    /// null after one load.
    /// </summary>
    string content = null;

    protected void Awake()
    {
        closeButton.enabled = true;
    }

    protected void Start()
    {
        closeButton.onClick.AddListener(OnCloseButtonPressed);
    }

    protected void OnCloseButtonPressed()
    {
        this.gameObject.SetActive(false);
        web.WebView.LoadHtml("");
    }

    public void OnEditTargetChanged(GameObject newTarget, GameObject oldTarget)
    {
    }

    public void Update()
    {
        if(web.WebView.IsInitialized && content != null) {
            if(content.StartsWith("http", StringComparison.OrdinalIgnoreCase)) {
                web.WebView.LoadUrl(content);
            } else {
                web.WebView.LoadHtml(content);
            }
            content = null;
        }
    }

    public void OnObjectSelected(WorldObject o)
    {
        if(o == null) {
            gameObject.SetActive(false);
        }  else if(objectEditor.GetCreateMode() == WorldEditor.CreateMode.None && objectEditor.GetEditMode() == ObjectEditor.EditMode.Idle) {
            var worldObject = o.GetComponent<WorldObject>();
            if(worldObject.contentOnInteraction.Value) {
                title.text = o.objectName.Value.ToString();
                content = worldObject.objectText.Value.ToString();
                gameObject.SetActive(true);
            }

        }
    }

    public void OnObjectProximityZoneEntered(WorldObject o, ProximityZone zone)
    {
        if(objectEditor.GetEditMode() == ObjectEditor.EditMode.Idle && zone.tag == "content") {
            var worldObject = o.GetComponent<WorldObject>();
            if(worldObject.contentOnProximity.Value) {
                // The title here is the GameObject name, whereas selection uses objectName.
                title.text = o.gameObject.name;
                content = worldObject.objectText.Value.ToString();
                gameObject.SetActive(true);
            }
        }
    }

    public void OnObjectProximityZoneExited(WorldObject o, ProximityZone zone)
    {
    }
}
