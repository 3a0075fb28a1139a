// Stand-in for Unity's event system (UnityEngine.EventSystems): UI raycasts and the drag handlers this project uses.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems;

public class PointerEventData
{
    public Vector2 position;

    public PointerEventData(EventSystem eventSystem)
    {
    }
}

public struct RaycastResult
{
    public GameObject gameObject;
}

public interface IBeginDragHandler
{
    void OnBeginDrag(PointerEventData eventData);
}

public interface IEndDragHandler
{
    void OnEndDrag(PointerEventData eventData);
}

public class EventSystem : MonoBehaviour
{
    public static EventSystem current => FindObjectOfType<EventSystem>();

    // Every enabled image whose rectangle holds the point.
    public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
    {
        // Unlike Unity, this neither clears the list nor sorts hits front to back, and tests
        // sizeDelta unscaled, ignoring raycastTarget.
        foreach (Image image in FindObjectsOfType<Image>())
        {
            RectTransform rect = image.GetComponent<RectTransform>();
            Vector3 position = rect.position;
            if (image.enabled && Math.Abs(eventData.position.x - position.x) <= rect.sizeDelta.x / 2 && Math.Abs(eventData.position.y - position.y) <= rect.sizeDelta.y / 2)
            {
                raycastResults.Add(new RaycastResult { gameObject = image.gameObject });
            }
        }
    }
}
