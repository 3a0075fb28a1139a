// Small replacement for TextMesh Pro (TMPro): a text component that holds its text; nothing is drawn.
using UnityEngine;

namespace TMPro;

public class TMP_Text : MonoBehaviour
{
    public string text;
}
