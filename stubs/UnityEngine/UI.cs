// Stand-in for Unity's UI components (UnityEngine.UI), with only the members this project calls. UI positions are screen pixels.

namespace UnityEngine.UI;

public class Image : MonoBehaviour
{
    public Color color = Color.white;
}

public class RawImage : MonoBehaviour
{
    public Texture texture;
}

public class ScrollRect : MonoBehaviour
{
    public bool inertia;
    public float horizontalNormalizedPosition;
}

public class Canvas : MonoBehaviour
{
}

public class CanvasScaler : MonoBehaviour
{
    public Vector2 referenceResolution;
}

public class HorizontalLayoutGroup : MonoBehaviour
{
    public float spacing;
}
