// Stand-in for Unity UI (com.unity.ugui): UnityEngine.UI and UnityEngine.EventSystems. Only the members
// that src/ and the start call.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class PointerEventData {}

    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }

    public class UIBehaviour : MonoBehaviour {}
}

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour {}

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent {}

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            // This ignores eventData and interactability; Unity's Button also needs a left click
            // and an interactable control.
            if(isActiveAndEnabled) onClick.Invoke();
        }
    }

    public class Toggle : Selectable { public UnityEvent<bool> onValueChanged = new UnityEvent<bool>(); }

    public class Slider : Selectable
    {
        public float value;
        /// <summary>
        /// The value is stored unclamped; Unity's Slider clamps it to its min and max.
        /// </summary>
        public void SetValueWithoutNotify(float input) => value = input;
    }

    public class Graphic : UIBehaviour { public Color color = Color.white; }

    public class Image : Graphic {}

    public class RawImage : Graphic { public Texture texture; }

    public class GraphicRaycaster : UIBehaviour {}
}
