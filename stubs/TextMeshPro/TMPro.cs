// Stand-in for TextMeshPro: the code only imports the namespace TMPro.
namespace TMPro
{
    /// <summary>
    /// Empty here; TextMeshPro's TMP_Text is a UI Graphic with text.
    /// </summary>
    public class TMP_Text
    {
    }
}
