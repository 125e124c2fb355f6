/*
 * Reports the start and end of a user change on a UI Slider through two delegates. A drag reports
 * its value on begin and on end. A click without a drag reports both at once, with the same value,
 * on pointer up. The _dragging flag ties these paths together.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SliderController : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IPointerUpHandler
{
    public delegate void ValueChangeStartHandler(float value);
    public delegate void ValueChangeEndHandler(float value);

    [SerializeField] private Slider slider;
    [SerializeField] public ValueChangeStartHandler onValueChangeStart;
    [SerializeField] public ValueChangeEndHandler onValueChangeEnd;

    bool _dragging;

    public void Start()
    {
        // Falls back to a Slider on the same GameObject when none is assigned.
        if(slider == null) {
            slider = GetComponent<Slider>();
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        _dragging = true;
        if(onValueChangeStart != null) {
            onValueChangeStart(slider.value);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        _dragging = false;
        if(onValueChangeEnd != null) {
            onValueChangeEnd(slider.value);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // If a drag is in progress the flag is still set here, so the report is left to OnEndDrag
        // and is not doubled.
        if(_dragging) {
            return;
        }
        if(onValueChangeStart != null) {
            onValueChangeStart(slider.value);
        }
        if(onValueChangeEnd != null) {
            onValueChangeEnd(slider.value);
        }
    }

    /// <summary>
    /// Moves the slider without firing its onValueChanged, and only while no drag is active.
    /// </summary>
    void SetValueIfIdle(float newValue)
    {
        if(_dragging) {

        } else
            slider.SetValueWithoutNotify(newValue);
    }
}
