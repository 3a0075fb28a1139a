/*
 * Snapping scroll view whose pages are a fixed array of existing objects rather than generated
 * views. It spaces snap points evenly across the normalized scroll range, then lerps to the first
 * point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TrophyScroll : SnappyScrollView{

    public GameObject[] startingContent;

    protected override void Init(){
        scroll = gameObject.GetComponent<ScrollRect>();
        scroll.inertia = true;
        points = new float[startingContent.Length];
        // With 5 items, stepSize is 0.25, which gives points 0, 0.25, 0.5, 0.75 and 1.
        stepSize = 1f / (startingContent.Length - 1f);

        StartCoroutine(CreateGameViews());
    }

    protected override IEnumerator CreateGameViews()
    {
        gameViews = new List<GameObject>();

        foreach (GameObject gameObject in startingContent){
            gameViews.Add(gameObject);
        }

        Canvas c = GetComponentInParent<Canvas>();
        float canvasMaxSize = 0.5f * Mathf.Max(c.GetComponent<RectTransform>().sizeDelta.x,
                                               c.GetComponent<RectTransform>().sizeDelta.y);
        Vector2 refRes = 0.5f*c.GetComponent<CanvasScaler>().referenceResolution;
        float canvasScale = canvasMaxSize / Mathf.Max(refRes.x, refRes.y);
        float offsetPos = canvasMaxSize - Mathf.Max(refRes.x, refRes.y) / canvasScale;
        // The negative spacing pulls items together by how far half the canvas size exceeds half
        // the reference resolution divided by the canvas scale.
        GetComponentInChildren<HorizontalLayoutGroup>().spacing = - offsetPos;

        for (int i = 0; i < gameViews.Count; i++){
            points[i] = stepSize * i;
        }

        yield return null;
        targetH = points[0];
        LerpH = true;

        initialized = true;
    }
}
