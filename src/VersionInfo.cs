/*
 * Draws the static version numbers, for example "v6.0.3", right-aligned near the top-right corner
 * on each OnGUI call.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionInfo : MonoBehaviour
{
    public static int major = 6;
    public static int minor = 0;
    public static int implementation = 3;

    protected void OnGUI()
    {
        var rightAlignedStyle = new GUIStyle(GUI.skin.label);
        rightAlignedStyle.alignment = TextAnchor.UpperRight;
        // The 100-pixel-wide box starts 110 pixels from the right edge, which leaves a 10-pixel
        // margin.
        GUI.Label(
            new Rect(Screen.width - 110, 5, 100, 30),
            string.Format("v{0}.{1}.{2}", major, minor, implementation),
            rightAlignedStyle
        );
    }
}
