/*
 * Start calls the subclass's Init, which must assign scroll and points and set initialized before
 * Update will ease anything. Beginning a drag clears LerpH so the easing doesn't pull against the
 * finger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Eases the scroll to targetH, and after a drag to the nearest of its points.
public abstract class SnappyScrollView : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    [SerializeField]
    private float lerpSpeed = 10;

    protected ScrollRect scroll;
    protected float[] points;
    protected float stepSize;
    protected List<GameObject> gameViews;
    protected float targetH;
    protected bool LerpH;
    protected bool initialized;

    protected abstract void Init();
    protected abstract IEnumerator CreateGameViews();

    private void Start()
    {
        Init();
    }

    private void Update()
    {
        if (!initialized || !LerpH)
        {
            return;
        }
        scroll.horizontalNormalizedPosition = Mathf.Lerp(scroll.horizontalNormalizedPosition, targetH, lerpSpeed * Time.deltaTime);
        // Lerp only closes a fraction of the gap each frame, so without this snap the target would
        // never be reached exactly and LerpH would stay set.
        if (Mathf.Abs(scroll.horizontalNormalizedPosition - targetH) < 0.001f)
        {
            scroll.horizontalNormalizedPosition = targetH;
            LerpH = false;
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        LerpH = false;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        float position = scroll.horizontalNormalizedPosition;
        foreach (float point in points)
        {
            // The search starts from the old targetH, which wins ties; with points 0, 0.5 and 1,
            // target 0 and release at 0.7, 0.5 is nearer than 0, then 1 is not nearer than 0.5, so
            // 0.5 is chosen.
            if (Mathf.Abs(point - position) < Mathf.Abs(targetH - position))
            {
                targetH = point;
            }
        }
        LerpH = true;
    }
}
