/*
 * Checks how the player is set up in immersive and desktop scenes. An immersive build must drop
 * the desktop components and add a tracking root holding the main camera and both hands. It must
 * also move the menu onto a tablet whose visibility tabletToggleAction flips, while a desktop
 * build keeps the desktop rig and a screen-space menu. Further tests check that the body follows
 * the head's yaw without moving the head, that a remote player keeps the desktop rig, and that the
 * teleport ray appears only while its button is held.
 */
using System;

using Unity.XR.CoreUtils;
using UnityEngine;
using UnityEngine.InputSystem.UI;
using UnityEngine.InputSystem.XR;
using UnityEngine.UI;
using UnityEngine.XR.Interaction.Toolkit;
using UnityEngine.XR.Interaction.Toolkit.Interactors;
using UnityEngine.XR.Interaction.Toolkit.UI;
using Xunit;

public class PlayerTests
{
    static GameObject Find(WinstonWolfe player, string name)
    {
        // Every Transform under the player is searched, inactive ones included, by exact
        // GameObject name; null comes back when none matches, which lets Assert.Null check for
        // removed parts.
        return Array.Find(player.GetComponentsInChildren<Transform>(true), t => t.gameObject.name == name)?.gameObject;
    }

    [Fact]
    public void ImmersivePlayerGetsTheTrackedRigWithTheMenuOnAHiddenTablet()
    {
        var scene = WorldScene.Build(true);
        Host.Frame();
        var player = scene.Player;
        Assert.Null(player.GetComponentInChildren<MADTPSControllerV5Camera>(true));
        Assert.Null(player.GetComponent<TelroRiaCharacterController>());
        Assert.Null(player.GetComponent<TelroRiaVirtualBodyBehaviourController>());
        Assert.Null(player.GetComponent<MotionCommander>());
        Assert.Null(Find(player, "Body"));
        // No InputSystemUIInputModule may exist anywhere in an immersive scene.
        Assert.Null(UnityEngine.Object.FindFirstObjectByType<InputSystemUIInputModule>());
        Assert.Same(Find(player, "TrackingRoot").transform, Camera.main.transform.parent);
        // The tracking root must sit at the player's position, to three decimal places.
        Assert.Equal(0, (Camera.main.transform.parent.position - player.transform.position).magnitude, 3);
        Assert.NotNull(Camera.main.GetComponent<TrackedPoseDriver>());
        Assert.Same(Camera.main, player.GetComponent<XROrigin>().Camera);
        Assert.NotNull(Find(player, "RightHand(Clone)"));
        Assert.NotNull(Find(player, "LeftHand(Clone)"));

        var tablet = Find(player, "Tablet/tablet(Clone)");
        Assert.Same(tablet.transform, scene.Menu.transform.parent);
        // The tablet starts inactive, so the menu under it stays hidden.
        Assert.False(tablet.activeSelf);
        Assert.Equal(RenderMode.WorldSpace, scene.Menu.GetComponent<Canvas>().renderMode);
        // The screen raycaster is disabled and a TrackedDeviceGraphicRaycaster is present, so
        // tracked devices drive the world-space menu.
        Assert.False(scene.Menu.GetComponent<GraphicRaycaster>().enabled);
        Assert.NotNull(scene.Menu.GetComponent<TrackedDeviceGraphicRaycaster>());

        var toggle = scene.Actions.FindAction("tabletToggleAction");
        toggle.Press();
        // The first press shows the menu, and the second hides the tablet again.
        Assert.True(scene.Menu.gameObject.activeInHierarchy);
        toggle.Press();
        Assert.False(tablet.activeSelf);
    }

    [Fact]
    public void BodyTurnsToTheHeadWhileTheHeadStaysPut()
    {
        var scene = WorldScene.Build(true);
        Host.Frame();
        var head = Camera.main.transform;
        // After a frame, turning the head 30 degrees must turn the body by the same amount while
        // the head keeps its world yaw and position.
        head.rotation = Quaternion.Euler(0, 30, 0);
        var position = head.position;
        Host.Frame();
        Assert.Equal(30, scene.Player.transform.eulerAngles.y, 3);
        Assert.Equal(30, head.eulerAngles.y, 3);
        Assert.Equal(0, (head.position - position).magnitude, 3);
    }

    [Fact]
    public void DesktopPlayerAndRemoteCopiesKeepTheDesktopRig()
    {
        var scene = WorldScene.Build(false);
        Host.Frame();
        Host.Frame();
        Assert.NotNull(scene.Player.GetComponentInChildren<MADTPSControllerV5Camera>());
        Assert.Null(Find(scene.Player, "TrackingRoot"));
        Assert.Equal(RenderMode.ScreenSpaceOverlay, scene.Menu.GetComponent<Canvas>().renderMode);
        Assert.NotNull(UnityEngine.Object.FindFirstObjectByType<InputSystemUIInputModule>());

        // In a new immersive scene, a copy spawned as client 2's player keeps MotionCommander and
        // gets no tracking root, while the local player still gets one.
        scene = WorldScene.Build(true);
        var remote = WorldScene.MakePlayer(null, scene.Actions);
        remote.GetComponent<Unity.Netcode.NetworkObject>().SpawnAsPlayerObject(2);
        Host.Frame();
        Host.Frame();
        Assert.NotNull(remote.GetComponent<MotionCommander>());
        Assert.Null(Find(remote, "TrackingRoot"));
        Assert.NotNull(Find(scene.Player, "TrackingRoot"));
    }

    [Fact]
    public void TeleportRayShowsOnlyWhileTheTeleportButtonIsHeld()
    {
        var scene = WorldScene.Build(true);
        Host.Frame();
        Host.Frame();
        var (interact, teleport) = (Find(scene.Player, "InteractInteractor"), Find(scene.Player, "TeleportInteractor"));
        // Only the interact interactor is active until the teleport action is held.
        Assert.True(interact.activeSelf && !teleport.activeSelf);
        var button = scene.Actions.FindAction("rightHandTeleportAction");
        button.Press();
        Host.Frame();
        Assert.True(!interact.activeSelf && teleport.activeSelf);
        button.Release();
        Host.Frame();
        Assert.True(interact.activeSelf && !teleport.activeSelf);

        button.Press();
        Host.Frame();
        // Ending a teleport selection while the button is still held also switches back to the
        // interact ray.
        teleport.GetComponent<XRRayInteractor>().selectExited.Invoke(new SelectExitEventArgs());
        Assert.True(interact.activeSelf && !teleport.activeSelf);
    }
}
