/*
 * Each test rebuilds the world scene with WorldScene.Build, passing whether the player is
 * immersive. It then advances the host with Host.Frame before reading Host.drawn or clicking.
 * Every draw record carries a button flag, its text and a rect, and the tests use these both to
 * find a control and to click inside its bounds.
 */
using System.Linq;

using Unity.Netcode;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.XR.Management;
using Xunit;

// The scene and the host are shared state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    [Fact]
    public void VersionLabelIsDrawnAtTheTopRight()
    {
        WorldScene.Build(false);
        Host.Frame();
        var label = Host.drawn.Single(d => !d.button);
        Assert.Equal("v6.0.3", label.text);
        // The label's right edge, x plus width, must sit 10 pixels in from the screen's right
        // edge.
        Assert.Equal(Screen.width - 10, label.rect.x + label.rect.width);
        Assert.Equal(5, label.rect.y);
    }

    [Fact]
    public void PanelsStartHiddenAndTheEditButtonTogglesTheEditPanel()
    {
        var scene = WorldScene.Build(false);
        Host.Frame();
        // GetComponentsInChildren without true skips inactive objects, so only the command panel
        // manager may be active at start.
        Assert.DoesNotContain(scene.Menu.GetComponentsInChildren<MonoBehaviour>(), m => m.GetType().Name.EndsWith("PanelManager") && m is not CommandPanelManager);
        var editButton = scene.Menu.GetComponentInChildren<CommandPanelManager>().GetComponentInChildren<Button>();
        Host.Click(editButton.gameObject);
        // The lookup passes true for inactive objects so that the hidden state after the second
        // click can still be checked.
        Assert.True(scene.Menu.GetComponentInChildren<EditPanelManager>(true).gameObject.activeSelf);
        Host.Click(editButton.gameObject);
        Assert.False(scene.Menu.GetComponentInChildren<EditPanelManager>(true).gameObject.activeSelf);

        scene.Menu.SetWorldPropertiesPanelActive(true);
        scene.Menu.SetChatPanelActive(true);
        Assert.True(scene.Menu.GetWorldPropertiesPanelActive() && scene.Menu.GetChatPanelActive());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void LogoutShutsTheNetworkDownAndLoadsTheLobby(bool immersive)
    {
        var scene = WorldScene.Build(immersive);
        Host.Frame();
        if(immersive) {
            // the menu is on the tablet, hidden until the tablet action shows it
            scene.Actions.FindAction("tabletToggleAction").Press();
        }
        Host.Frame();
        var logout = Host.drawn.Single(d => d.button && d.text == "Logout").rect;
        // Clicks one pixel inside the rect's corner so the point lands within the button.
        Host.ClickAt(logout.x + 1, logout.y + 1);
        Host.Frame();
        Assert.False(NetworkManager.Singleton.IsListening);
        Assert.Equal("Lobby", SceneManager.GetActiveScene().name);
        if(immersive) {
            // Logout from immersive mode must also leave XR deinitialized.
            Assert.False(XRGeneralSettings.Instance.Manager.isInitializationComplete);
        }
    }
}
