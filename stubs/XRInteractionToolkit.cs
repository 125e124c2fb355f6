// Stand-in for the XR Interaction Toolkit: its components hold what is set on them; the host ends a
// selection by invoking selectExited.
using System.Collections.Generic;

using UnityEngine.Events;
using UnityEngine.InputSystem;

namespace UnityEngine.XR.Interaction.Toolkit
{
    public class SelectExitEventArgs {}

    public class SelectExitEvent : UnityEvent<SelectExitEventArgs> {}

    public struct InteractionLayerMask
    {
        static List<string> names = new List<string> { "Default" };
        public int value;

        /// <summary>
        /// Unknown names are added to the static list and take the next bit, so GetMask("Default",
        /// "UI") gives 3 here; the XR Interaction Toolkit adds no bit for a name its layer settings
        /// don't define.
        /// </summary>
        public static InteractionLayerMask GetMask(params string[] layerNames)
        {
            var mask = new InteractionLayerMask();
            foreach(var name in layerNames) {
                if(!names.Contains(name)) names.Add(name);
                mask.value |= 1 << names.IndexOf(name);
            }
            return mask;
        }
    }
}

namespace UnityEngine.XR.Interaction.Toolkit.Inputs
{
    public class InputActionManager : MonoBehaviour { public List<InputActionAsset> actionAssets; }
}

namespace UnityEngine.XR.Interaction.Toolkit.Inputs.Readers
{
    public class XRInputValueReader
    {
        public enum InputSourceMode { Unused, InputAction, InputActionReference }

        public InputSourceMode inputSourceMode;
        public InputActionReference inputActionReference;
    }

    public class XRInputButtonReader : XRInputValueReader { public InputActionReference inputActionReferencePerformed; }
}

namespace UnityEngine.XR.Interaction.Toolkit.Interactors
{
    using UnityEngine.XR.Interaction.Toolkit.Inputs.Readers;

    public class XRBaseInteractor : MonoBehaviour
    {
        public InteractionLayerMask interactionLayers;
        public SelectExitEvent selectExited = new SelectExitEvent();
    }

    public class XRBaseInputInteractor : XRBaseInteractor
    {
        public enum InputTriggerType { State, StateChange }

        public InputTriggerType selectActionTrigger = InputTriggerType.StateChange;
        public XRInputButtonReader selectInput = new XRInputButtonReader();
    }

    public class XRRayInteractor : XRBaseInputInteractor
    {
        public enum LineType { StraightLine, ProjectileCurve }

        public LineType lineType;
        /// <summary>
        /// Both start at 0, unlike the toolkit's defaults of 16 and 9.8.
        /// </summary>
        public float velocity, acceleration;
        public int sampleFrequency;
        public XRInputButtonReader uiPressInput = new XRInputButtonReader();
    }
}

namespace UnityEngine.XR.Interaction.Toolkit.Interactors.Visuals
{
    public class XRInteractorLineVisual : MonoBehaviour
    {
        public Gradient validColorGradient, invalidColorGradient;
        public bool stopLineAtFirstRaycastHit;
        public float lineLength = 10;
    }
}

namespace UnityEngine.XR.Interaction.Toolkit.Locomotion
{
    public class LocomotionMediator : MonoBehaviour {}

    public class XRBodyTransformer : MonoBehaviour {}

    public class LocomotionProvider : MonoBehaviour { public LocomotionMediator mediator; }
}

namespace UnityEngine.XR.Interaction.Toolkit.Locomotion.Teleportation
{
    public class TeleportationProvider : LocomotionProvider {}
}

namespace UnityEngine.XR.Interaction.Toolkit.Locomotion.Turning
{
    using UnityEngine.XR.Interaction.Toolkit.Inputs.Readers;

    public class SnapTurnProvider : LocomotionProvider
    {
        /// <summary>
        /// Both start at 0, where the toolkit defaults to 45 degrees and 0.5 seconds.
        /// </summary>
        public float turnAmount, debounceTime;
        public bool enableTurnAround = true;
        public XRInputValueReader rightHandTurnInput = new XRInputValueReader();
    }
}

namespace UnityEngine.XR.Interaction.Toolkit.Locomotion.Movement
{
    using UnityEngine.XR.Interaction.Toolkit.Inputs.Readers;

    public class ContinuousMoveProvider : LocomotionProvider
    {
        public float moveSpeed;
        public bool enableStrafe = true;
        public XRInputValueReader rightHandMoveInput = new XRInputValueReader();
    }
}

namespace UnityEngine.XR.Interaction.Toolkit.UI
{
    public class TrackedDeviceGraphicRaycaster : MonoBehaviour {}
}
