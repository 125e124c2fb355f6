/*
 * Turns the locally controlled player into an XR rig when the client runs in immersive mode.
 * PlayerStart does all of the setup in one pass. It removes the desktop camera, the character and
 * body controllers and the body visuals. It then builds a tracking root holding a head-tracked
 * camera and two tracked hands, a tablet on the left hand, and two right-hand rays switched by
 * InteractorSelector, adds locomotion, and moves the world UI canvas onto the tablet. PlayerUpdate
 * then yaws the body toward the head every frame using the tracking root from PlayerStart, and
 * OnDestroy removes the tablet toggle handler that PlayerStart registered.
 */
using Unity.XR.CoreUtils;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.UI;
using UnityEngine.InputSystem.XR;
using UnityEngine.UI;
using UnityEngine.XR.Interaction.Toolkit;
using UnityEngine.XR.Interaction.Toolkit.Inputs;
using UnityEngine.XR.Interaction.Toolkit.Inputs.Readers;
using UnityEngine.XR.Interaction.Toolkit.Interactors;
using UnityEngine.XR.Interaction.Toolkit.Interactors.Visuals;
using UnityEngine.XR.Interaction.Toolkit.Locomotion;
using UnityEngine.XR.Interaction.Toolkit.Locomotion.Movement;
using UnityEngine.XR.Interaction.Toolkit.Locomotion.Teleportation;
using UnityEngine.XR.Interaction.Toolkit.Locomotion.Turning;
using UnityEngine.XR.Interaction.Toolkit.UI;

public class WinstonWolfe : TelroRiaBehaviour {
    [SerializeField] private GameObject virtualBodyAppearance;
    [SerializeField] private InputActionAsset inputActions;
    /// <summary>
    /// Each pose property feeds one TrackedPoseDriver input, and PlayerStart enables its action
    /// before assigning it.
    /// </summary>
    [SerializeField] private InputActionProperty headPositionAction, headRotationAction, headTrackingState;
    [SerializeField] private InputActionProperty rightHandPositionAction, rightHandRotationAction, rightHandTrackingState;
    [SerializeField] private InputActionProperty leftHandPositionAction, leftHandRotationAction, leftHandTrackingState;
    /// <summary>
    /// The teleport action does two jobs: it is the teleport ray's select input, and
    /// InteractorSelector watches it to swap which right-hand ray is active. The interact and UI
    /// press actions both drive the straight ray.
    /// </summary>
    [SerializeField] private InputActionProperty rightHandTurnAction, rightHandMoveAction, rightHandTeleportAction, rightHandInteractAction, rightHandUIPressAction;
    [SerializeField] private InputActionProperty tabletToggleAction;
    /// <summary>
    /// Stays null unless PlayerStart took the immersive branch; PlayerUpdate only touches it after
    /// the same immersive check.
    /// </summary>
    private GameObject cameraOffset;
    /// <summary>
    /// Holds the exact delegate that was subscribed so that OnDestroy can unsubscribe that same
    /// instance.
    /// </summary>
    private System.Action<InputAction.CallbackContext> toggleTablet;
    
    /// <summary>
    /// The Awake and Start hooks for the other roles are empty, so no XR setup happens for the
    /// server or for avatars.
    /// </summary>
    protected override void CommonAwake() {}
    
    protected override void ServerAwake() {}
    
    protected override void PlayerAwake() {}
    
    protected override void AvatarAwake() {}
    
    protected override void CommonStart() {}

    protected override void ServerStart() {}

    protected override void PlayerStart() {

        // only destroy virtual appearance if in immersive mode
        if (ClientServices.Get().immersive) {
            // Destroy is deferred to the end of the frame, so these objects still exist while the
            // rest of this method runs.
            Destroy(GetComponentInChildren<MADTPSControllerV5Camera>().gameObject);
            Destroy(GetComponent<TelroRiaCharacterController>());
            Destroy(GetComponent<TelroRiaVirtualBodyBehaviourController>());
            Destroy(GetComponent<MotionCommander>());
            Destroy(virtualBodyAppearance);
            
            // add input action manager
            var inputActionManager = gameObject.AddComponent<InputActionManager>();
            // The list is replaced with a new one before adding, so the manager handles only this
            // asset.
            inputActionManager.actionAssets = new();
            inputActionManager.actionAssets.Add(inputActions);
            
            // create camera offset for tracking
            cameraOffset = new GameObject("TrackingRoot");
            // Passing false places the tracking root at the player's own origin rather than
            // keeping a world position.
            cameraOffset.transform.SetParent(transform, false);
            
            // setup camera
            Camera.main.transform.parent = cameraOffset.transform;
            // The driver writes the head pose into the camera's local transform, so it is relative
            // to TrackingRoot, which is why the camera was reparented first.
            var headAnchor = Camera.main.gameObject.AddComponent<TrackedPoseDriver>();
            headPositionAction.action.Enable();
            headAnchor.positionInput = headPositionAction;
            headRotationAction.action.Enable();
            headAnchor.rotationInput = headRotationAction;
            headTrackingState.action.Enable();
            headAnchor.trackingStateInput = headTrackingState;
            
            // setup xr origin
            var xrOrigin = gameObject.AddComponent<XROrigin>();
            xrOrigin.Camera = Camera.main;
            xrOrigin.CameraYOffset = 1.76f;
            // XROrigin uses TrackingRoot as the floor offset object, so the camera and both hands,
            // which all sit under it, share one tracking space.
            xrOrigin.CameraFloorOffsetObject = cameraOffset;
            xrOrigin.Origin = gameObject;
            xrOrigin.RequestedTrackingOriginMode = XROrigin.TrackingOriginMode.Floor;
            
            // create hand controllers
            var rightHandController = new GameObject("RightHandController");
            // Parenting under TrackingRoot keeps the hand poses in the same space as the head
            // pose.
            rightHandController.transform.parent = cameraOffset.transform;

            // create right hand interactors child
            GameObject rightHandInteractors = new GameObject("RightHandInteractors");
            // The interactors hang straight off the controller, not the pivot, so the pivot
            // rotation below turns only the hand model and tablet, never the rays.
            rightHandInteractors.transform.parent = rightHandController.transform;

            // create right hand pivot for animation
            GameObject rightHandPivot = new GameObject("RightHandPivot");
            rightHandPivot.transform.parent = rightHandController.transform;
            GameObject rightHandModel = new GameObject("RightHandModel");
            rightHandModel.transform.parent = rightHandPivot.transform;

            // load right hand model prefab and put it under the pivot
            var rightHandPrefab = Resources.Load<GameObject>("RightHand");
            // The prefab copy is placed under RightHandModel, so any pivot rotation applies to it.
            Instantiate(rightHandPrefab, rightHandModel.transform);
            
            // flip right hand
            rightHandPivot.transform.localRotation = Quaternion.AngleAxis(-90, rightHandPivot.transform.forward);
            
            // make right hand controller
            var rightHandAnchor = rightHandController.AddComponent<TrackedPoseDriver>();
            // Same pattern as the head: enable each action, then hand it to the driver.
            rightHandPositionAction.action.Enable();
            rightHandAnchor.positionInput = rightHandPositionAction;
            rightHandRotationAction.action.Enable();
            rightHandAnchor.rotationInput = rightHandRotationAction;
            rightHandTrackingState.action.Enable();
            rightHandAnchor.trackingStateInput = rightHandTrackingState;
            
            // create left hand controller
            var leftHandController = new GameObject("LeftHandController");
            // The left hand mirrors the right but has no interactors. Its pivot is rolled +90
            // degrees where the right one is rolled −90.
            leftHandController.transform.parent = cameraOffset.transform;

            // create left hand pivot for animation
            GameObject leftHandPivot = new GameObject("LeftHandPivot");
            leftHandPivot.transform.parent = leftHandController.transform;
            GameObject leftHandModel = new GameObject("LeftHandModel");
            leftHandModel.transform.parent = leftHandPivot.transform;

            // load left hand model prefab and put it under the pivot
            var leftHandPrefab = Resources.Load<GameObject>("LeftHand");
            Instantiate(leftHandPrefab, leftHandModel.transform);
            
            // flip left hand
            leftHandPivot.transform.localRotation = Quaternion.AngleAxis(90, leftHandPivot.transform.forward);
            
            // make left hand controller
            var leftHandAnchor = leftHandController.AddComponent<TrackedPoseDriver>();
            leftHandPositionAction.action.Enable();
            leftHandAnchor.positionInput = leftHandPositionAction;
            leftHandRotationAction.action.Enable();
            leftHandAnchor.rotationInput = leftHandRotationAction;
            leftHandTrackingState.action.Enable();
            leftHandAnchor.trackingStateInput = leftHandTrackingState;
            
            // add tablet under left hand pivot, hidden until toggled
            var tabletpivot = new GameObject("TabletPivot");
            // Sitting under the left pivot, the tablet follows the left hand and inherits that
            // pivot's 90 degree roll.
            tabletpivot.transform.parent = leftHandPivot.transform;
            var prefab = Resources.Load<GameObject>("Tablet/tablet");
            GameObject tablet = Instantiate(prefab, tabletpivot.transform);
            tablet.transform.localPosition = Vector3.zero;
            tablet.transform.localRotation = Quaternion.identity;
            tablet.transform.localScale = Vector3.one;
            // Hidden until tabletToggleAction fires the handler registered near the end of this
            // method.
            tablet.SetActive(false);

            // create interactors
            var teleportInteractor = new GameObject("TeleportInteractor");
            teleportInteractor.transform.parent = rightHandInteractors.transform;
            // The teleport and interact objects use the same local offset and rotation, so
            // swapping between them never moves the ray's origin.
            teleportInteractor.transform.localPosition = new Vector3(0.03f, -0.015f, 0);
            teleportInteractor.transform.localRotation = Quaternion.Euler(13, -15, 0);
            teleportInteractor.transform.localScale = Vector3.one;

            var interactInteractor = new GameObject("InteractInteractor");
            interactInteractor.transform.parent = rightHandInteractors.transform;
            interactInteractor.transform.localPosition = new Vector3(0.03f, -0.015f, 0);
            interactInteractor.transform.localRotation = Quaternion.Euler(13, -15, 0);
            interactInteractor.transform.localScale = Vector3.one;

            // The added component's Start runs later, before its first Update. By then both fields
            // are set and teleportInteractor already has the XRRayInteractor added below, which
            // Start looks up to hook selectExited. Holding the teleport action shows the teleport
            // ray; releasing it or finishing a teleport brings the interact ray back.
            var interactorSelector = rightHandInteractors.AddComponent<InteractorSelector>();
            interactorSelector.primaryInteractor = interactInteractor;
            interactorSelector.secondaryInteractor = teleportInteractor;
            interactorSelector.secondaryInteractorSelector = rightHandTeleportAction.reference;

            // tablet positioning
            tabletpivot.transform.localPosition = new Vector3(-0.037f, -0.164f, 0.127f);
            tabletpivot.transform.localRotation = Quaternion.Euler(-113.03f, -37.901f, 17.059f);
            tabletpivot.transform.localScale = new Vector3(0.015f, 0.015f, 0.015f);


            // create locomotion system
            var bodyTransformer = gameObject.AddComponent<XRBodyTransformer>();
            // All three providers below point at this one mediator.
            var locomotionMediator = gameObject.AddComponent<LocomotionMediator>();

            var teleportationProvider = gameObject.AddComponent<TeleportationProvider>();
            teleportationProvider.mediator = locomotionMediator;

            var snapTurnProvider = gameObject.AddComponent<SnapTurnProvider>();
            snapTurnProvider.mediator = locomotionMediator;
            // At 18 degrees per snap, 20 snaps make a full circle. The debounce sets a gap of at
            // least 0.3 seconds between snaps while the stick is held.
            snapTurnProvider.turnAmount = 18.0f;
            snapTurnProvider.debounceTime = 0.3f;
            rightHandTurnAction.action.Enable();
            snapTurnProvider.rightHandTurnInput.inputSourceMode = XRInputValueReader.InputSourceMode.InputActionReference;
            snapTurnProvider.rightHandTurnInput.inputActionReference = rightHandTurnAction.reference;
            // Turn-around is off, so the turn input produces only the 18 degree left and right
            // snaps.
            snapTurnProvider.enableTurnAround = false;

            var moveProvider = gameObject.AddComponent<ContinuousMoveProvider>();
            moveProvider.mediator = locomotionMediator;
            moveProvider.moveSpeed = 2.5f;
            // With strafe off, the stick moves the player only forward and backward.
            moveProvider.enableStrafe = false;
            rightHandMoveAction.action.Enable();
            moveProvider.rightHandMoveInput.inputSourceMode = XRInputValueReader.InputSourceMode.InputActionReference;
            // Turn and move both read right-hand actions, and each is enabled before its reference
            // is handed to the provider.
            moveProvider.rightHandMoveInput.inputActionReference = rightHandMoveAction.reference;


            // create teleport interactor
            var teleportingRayInteractor = teleportInteractor.AddComponent<XRRayInteractor>();
            // The ray follows a thrown arc shaped by the launch velocity (10) and acceleration
            // (2.5), sampled at 50 points. It only targets interactables on the Teleport
            // interaction layer.
            teleportingRayInteractor.lineType = XRRayInteractor.LineType.ProjectileCurve;
            teleportingRayInteractor.velocity = 10f;
            teleportingRayInteractor.acceleration = 2.5f;
            teleportingRayInteractor.sampleFrequency = 50;
            teleportingRayInteractor.interactionLayers = InteractionLayerMask.GetMask("Teleport");

            // draw our teleport interactor curve
            var teleportCurveVisual = teleportInteractor.AddComponent<LineRenderer>();
            teleportCurveVisual.startWidth = 0.015f;
            teleportCurveVisual.endWidth = 0.005f;
            // Each call creates its own material instance, so this line renderer is not sharing a
            // material with the interact ray.
            teleportCurveVisual.material = new Material(Shader.Find("Sprites/Default"));
            teleportCurveVisual.useWorldSpace = true;

            var teleportInteractorLineVisual = teleportInteractor.AddComponent<XRInteractorLineVisual>();
            // Blue marks a valid teleport target and red an invalid one; each gradient is a single
            // solid colour.
            teleportInteractorLineVisual.validColorGradient = CreatePureColorGradient(Color.blue);
            teleportInteractorLineVisual.invalidColorGradient = CreatePureColorGradient(Color.red);
            
            teleportInteractorLineVisual.stopLineAtFirstRaycastHit = true;
            // The visual line is cut at the first hit and never drawn longer than 50 units.
            teleportInteractorLineVisual.lineLength = 50f;

            // create teleport input
            rightHandTeleportAction.action.Enable();
            teleportingRayInteractor.selectInput.inputSourceMode = XRInputButtonReader.InputSourceMode.InputActionReference;
            teleportingRayInteractor.selectInput.inputActionReferencePerformed = rightHandTeleportAction.reference;
            // State trigger keeps the selection active only while the button is held. Releasing it
            // ends the selection, which fires the selectExited event InteractorSelector uses to
            // restore the interact ray.
            teleportingRayInteractor.selectActionTrigger = XRBaseInputInteractor.InputTriggerType.State;

            // create interactor ray interactor
            var interactingRayInteractor = interactInteractor.AddComponent<XRRayInteractor>();
            interactingRayInteractor.lineType = XRRayInteractor.LineType.StraightLine;
            // Unlike the teleport ray, this straight ray targets the Default and UI interaction
            // layers.
            interactingRayInteractor.interactionLayers = InteractionLayerMask.GetMask("Default", "UI");

            // draw our interactor ray
            var interactingCurveVisual = interactInteractor.AddComponent<LineRenderer>();
            interactingCurveVisual.startWidth = 0.015f;
            interactingCurveVisual.endWidth = 0.005f;
            interactingCurveVisual.material = new Material(Shader.Find("Sprites/Default"));
            interactingCurveVisual.useWorldSpace = true;

            var interactorLineVisual = interactInteractor.AddComponent<XRInteractorLineVisual>();
            interactorLineVisual.validColorGradient = CreatePureColorGradient(Color.blue);
            interactorLineVisual.invalidColorGradient = CreatePureColorGradient(Color.red);
            
            interactorLineVisual.stopLineAtFirstRaycastHit = true;
            
            // create interact input
            rightHandInteractAction.action.Enable();
            interactingRayInteractor.selectInput.inputSourceMode = XRInputButtonReader.InputSourceMode.InputActionReference;
            interactingRayInteractor.selectInput.inputActionReferencePerformed = rightHandInteractAction.reference;
            
            // create UI input
            rightHandUIPressAction.action.Enable();
            // UI press comes from its own action, so clicking on the tablet canvas is separate
            // from selecting world objects.
            interactingRayInteractor.uiPressInput.inputActionReferencePerformed = rightHandUIPressAction.reference;
            
            // position ui on the tablet, so it can be used with a ray
            // move WorldClientUIManager
            var manager = FindFirstObjectByType<WorldClientUIManager>().gameObject;
            var canvas = manager.GetComponent<Canvas>();
            // A world-space canvas is a physical surface in the scene that the ray can hit;
            // worldCamera is the camera it uses for events.
            canvas.renderMode = RenderMode.WorldSpace;
            canvas.worldCamera = Camera.main;
            
            // move it onto the tablet
            manager.transform.parent = tablet.transform;
            // Because the canvas is now parented under the tablet, its size and position below are
            // in the tablet's local units.
            RectTransform rect = manager.GetComponent<RectTransform>();
            
            // set pivot
            rect.pivot = new Vector2(1.0f, 0.5f);
            // The pivot is on the right edge at mid-height. At the 0.019 scale below, 1024 by 768
            // comes to about 19.5 by 14.6 tablet units.
            rect.sizeDelta = new Vector2(1024, 768);
            
            // scale it properly
            rect.localScale = new Vector3(0.019f, 0.019f, 1.0f);
            
            // local position to position it in the right place
            
            rect.SetLocalPositionAndRotation(new Vector3(0, 0.8f, -9.75f), Quaternion.Euler(90, 90, 0));
            
            // for some reason it doesn't act to raycasts since moving it further away
            // so we're disabling the GraphicRaycaster and adding this one instead
            // TrackedDeviceGraphicRaycaster
            var graphicRaycaster = manager.GetComponent<GraphicRaycaster>();
            // The old raycaster is disabled rather than removed, leaving the tracked-device
            // raycaster as the one that handles ray hits.
            graphicRaycaster.enabled = false;
            manager.AddComponent<TrackedDeviceGraphicRaycaster>();
            
            tabletToggleAction.action.Enable();
            // The lambda captures the local tablet, so each press flips that object's active
            // state: hidden becomes shown, shown becomes hidden.
            toggleTablet = obj => {
                tablet.SetActive(!tablet.activeSelf);
            };
            // The handler is stored in toggleTablet before subscribing so that OnDestroy can
            // remove it.
            tabletToggleAction.action.performed += toggleTablet;
            
            // Destroy InputSystemUIInputModule
            Destroy(ClientServices.Get().GetComponent<InputSystemUIInputModule>());
        }
    }
    
    /// <summary>
    /// Creates a color gradient that re-colors everything to the color passed
    /// in as target without any transparency at all
    /// </summary>
    /// <param name="targetColor">The color to re-color all pixels to</param>
    private Gradient CreatePureColorGradient(Color targetColor) {
        // Both colour keys hold the same colour at positions 0 and 1, so every point on the
        // gradient evaluates to targetColor. Both alpha keys are 1, so every point is fully
        // opaque.
        var newGradient = new Gradient();
        var colorKeys = new GradientColorKey[] {
            new GradientColorKey(targetColor, 0.0f),
            new GradientColorKey(targetColor, 1.0f),
        };
        var alphaKeys = new GradientAlphaKey[] {
            new GradientAlphaKey(1f, 0.0f),
            new GradientAlphaKey(1f, 1.0f),
        };
        newGradient.SetKeys(colorKeys, alphaKeys);
        return newGradient;
    }
    
    protected override void AvatarStart() {}
    
    protected override void CommonUpdate() {}
    
    protected override void ServerUpdate() {}
    
    protected override void PlayerUpdate() {
        // Besides skipping non-immersive play, this return keeps the code below from using
        // cameraOffset, which only exists after the immersive setup.
        if (!ClientServices.Get().immersive) return;
        // turn the body to follow the head
        
        // get camera yaw
        Vector3 headForward = Camera.main.transform.forward;
        // Zeroing y discards pitch, so looking up or down does not tilt the body; only the head's
        // yaw is followed.
        headForward.y = 0;
        Vector3 direction = headForward.normalized;
        
        // create target rotation
        Quaternion targetRotation = Quaternion.LookRotation(direction, Vector3.up);
        // For example, if the body's yaw is 0 and the head's is 30, the delta is 30. Turning the
        // body to 30 would also carry TrackingRoot and push the head to 60. So TrackingRoot is
        // then rotated −30 about the body's position, which keeps the head's world yaw at 30.
        float deltaRotation = targetRotation.eulerAngles.y - transform.eulerAngles.y;
        
        // apply to body
        transform.rotation = targetRotation;
        
        // apply delta to camera
        cameraOffset.transform.RotateAround(transform.position, Vector3.up, -deltaRotation);
    }
    
    protected override void AvatarUpdate() {}

    /// <summary>
    /// The network spawn hooks for all three roles only forward to the base class.
    /// </summary>
    protected override void ServerOnNetworkSpawn() {
        base.ServerOnNetworkSpawn();
    }

    protected override void PlayerOnNetworkSpawn() {
        base.PlayerOnNetworkSpawn();
    }

    protected override void AvatarOnNetworkSpawn() {
        base.AvatarOnNetworkSpawn();
    }

    /// <summary>
    /// toggleTablet is non-null only if PlayerStart ran the immersive branch, and base.OnDestroy
    /// runs either way.
    /// </summary>
    public override void OnDestroy() {
        // The action asset outlives this player, so its handler must not touch the destroyed tablet.
        if (toggleTablet != null) tabletToggleAction.action.performed -= toggleTablet;
        base.OnDestroy();
    }
}
