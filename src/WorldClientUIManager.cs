/*
 * Coordinates the client's child UI panels, each found by component type with inactive children
 * included. Awake hides the eight listed panels and gives the command panel a reference back to
 * this manager. The editor setters hand the editors to the panels that use them. The remaining
 * methods show, hide, toggle or query single panels. OnGUI draws a Logout button that returns to
 * the Lobby scene.
 */
using Unity.Netcode;
using Unity.Profiling;
using Unity.XR.CoreUtils;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WorldClientUIManager : MonoBehaviour
{
    /// <summary>
    /// Passing true to GetComponentInChildren finds panels even when they are already inactive, so
    /// hiding works whatever state the scene saved them in.
    /// </summary>
    protected void Awake()
    {
        // update ui components
        GetComponentInChildren<CreatePanelManager>(true).gameObject.SetActive(false);
        GetComponentInChildren<EditPanelManager>(true).gameObject.SetActive(false);
        GetComponentInChildren<TexturePanelManager>(true).gameObject.SetActive(false);
        GetComponentInChildren<AudiosourcePanelManager>(true).gameObject.SetActive(false);
        GetComponentInChildren<ObjectContentPanelManager>(true).gameObject.SetActive(false);
        GetComponentInChildren<ChatPanelManager>(true).gameObject.SetActive(false);
        GetComponentInChildren<WorldPropertiesPanelManager>(true).gameObject.SetActive(false);
        GetComponentInChildren<WorldObjectsPanelManager>(true).gameObject.SetActive(false);
        // The command panel is not hidden; it only receives this manager.
        GetComponentInChildren<CommandPanelManager>(true).worldClientUIManager = this;
    }

    /// <summary>
    /// The content panel is wired differently from the others. Its field is set directly and it is
    /// registered as an interaction listener, so the editor reports selections and proximity events
    /// to it.
    /// </summary>
    public void SetObjectEditor(ObjectEditor objectEditor)
    {
        GetComponentInChildren<CreatePanelManager>(true).SetObjectEditor(objectEditor);
        GetComponentInChildren<EditPanelManager>(true).SetObjectEditor(objectEditor);
        GetComponentInChildren<TexturePanelManager>(true).SetObjectEditor(objectEditor);
        GetComponentInChildren<AudiosourcePanelManager>(true).SetObjectEditor(objectEditor);
        GetComponentInChildren<WorldObjectsPanelManager>(true).SetObjectEditor(objectEditor);
        var objectContentPanel = GetComponentInChildren<ObjectContentPanelManager>(true);
        objectContentPanel.objectEditor = objectEditor;
        objectEditor.AddObjectInteractionListener(objectContentPanel);
    }

    public void SetEnvironmentEditor(EnvironmentEditor environmentEditor)
    {
        GetComponentInChildren<WorldPropertiesPanelManager>(true).SetEnvironmentEditor(environmentEditor);
    }

    public void SetCreatePanelActive(bool active)
    {
        var panel = GetComponentInChildren<CreatePanelManager>(true).gameObject;
        panel.SetActive(active);
    }

    public void ToggleEditPanel()
    {
        var panel = GetComponentInChildren<EditPanelManager>(true).gameObject;
        // Uses the panel's own activeSelf flag, so the toggle does not depend on whether a parent
        // is active.
        panel.SetActive(!panel.activeSelf);
    }

    public void SetEditPanelActive(bool active)
    {
        var panel = GetComponentInChildren<EditPanelManager>(true).gameObject;
        panel.SetActive(active);
    }

    public bool GetChatPanelActive()
    {
        var panel = GetComponentInChildren<ChatPanelManager>(true).gameObject;
        return panel.activeSelf;
    }

    public void SetChatPanelActive(bool active)
    {
        var panel = GetComponentInChildren<ChatPanelManager>(true).gameObject;
        panel.SetActive(active);
    }

    public bool GetWorldPropertiesPanelActive()
    {
        var panel = GetComponentInChildren<WorldPropertiesPanelManager>(true).gameObject;
        return panel.activeSelf;
    }

    public void SetWorldPropertiesPanelActive(bool active)
    {
        var panel = GetComponentInChildren<WorldPropertiesPanelManager>(true).gameObject;
        panel.SetActive(active);
    }

    public bool GetWorldObjectsPanelActive()
    {
        var panel = GetComponentInChildren<WorldObjectsPanelManager>(true).gameObject;
        return panel.activeSelf;
    }

    public void SetWorldObjectsPanelActive(bool active)
    {
        var panel = GetComponentInChildren<WorldObjectsPanelManager>(true).gameObject;
        panel.SetActive(active);
    }

    public void OnGUI()
    {
        // GUI.Button returns true only for the click event, so logout runs once per click.
        if(GUI.Button(new Rect(10, 10, 100, 30), "Logout")) {
            // Networking shuts down first in both branches. In immersive mode the VR service gets
            // the Lobby scene name instead of the scene being loaded here.
            NetCode.Get().NetworkManager().Shutdown();
            if(ClientServices.Get().immersive) {
                ClientServices.Get().VR().ShutdownXR("Lobby");
            } else {
                UnityEngine.SceneManagement.SceneManager.LoadScene("Lobby");
            }
        }
    }
}
