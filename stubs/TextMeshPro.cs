// Stand-in for TextMeshPro's TMP_Text: the text it shows.
namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.Graphic { public string text; }
}
