// Stand-in for the FlexibleColorPicker asset: the colour it holds, and onColorChange when it changes.
using UnityEngine;
using UnityEngine.Events;

public class FlexibleColorPicker : MonoBehaviour
{
    public UnityEvent<Color> onColorChange = new UnityEvent<Color>();
    Color current = Color.white;

    public Color color
    {
        get => current;
        set {
            if(current.Equals(value)) return;
            current = value;
            onColorChange.Invoke(value);
        }
    }
}
