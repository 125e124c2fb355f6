// Stand-in for the Input System (with its UI input module and TrackedPoseDriver). An action reports the
// presses and releases that the host gives for the coming frame, and fires performed on a press.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        public struct CallbackContext { public InputAction action; }

        public string name { get; }
        public bool enabled { get; private set; }
        public event Action<CallbackContext> performed;
        int pressedFrame = -1, releasedFrame = -1;

        public InputAction(string name = null) { this.name = name; }

        public void Enable() => enabled = true;
        public bool WasPressedThisFrame() => pressedFrame == Time.frameCount;
        public bool WasReleasedThisFrame() => releasedFrame == Time.frameCount;

        // The host's part: the control is pressed or released in the coming frame.
        public void Press()
        {
            pressedFrame = Time.frameCount;
            if(enabled) performed?.Invoke(new CallbackContext { action = this });
        }

        public void Release() => releasedFrame = Time.frameCount;
    }

    public class InputActionAsset : ScriptableObject
    {
        public List<InputAction> actions = new List<InputAction>();
        public InputAction FindAction(string name) => actions.Find(a => a.name == name);
    }

    public class InputActionReference : ScriptableObject
    {
        public InputAction action { get; private set; }
        public static InputActionReference Create(InputAction action) => new InputActionReference { action = action };
    }

    public struct InputActionProperty
    {
        public InputActionReference reference { get; }
        public InputAction action => reference.action;
        public InputActionProperty(InputActionReference reference) { this.reference = reference; }
    }
}

namespace UnityEngine.InputSystem.UI
{
    public class InputSystemUIInputModule : MonoBehaviour {}
}

namespace UnityEngine.InputSystem.XR
{
    public class TrackedPoseDriver : MonoBehaviour
    {
        public InputActionProperty positionInput, rotationInput, trackingStateInput;
    }
}
