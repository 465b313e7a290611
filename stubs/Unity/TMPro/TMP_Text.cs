// Stand-in for TextMesh Pro's texts: TMP_Text and TextMeshProUGUI. Nothing is drawn; the text and
// its look are kept.
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : MaskableGraphic
    {
        public string text = "";
        public float fontSize = 36f;

        public void SetText(string sourceText)
        {
            text = sourceText;
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
