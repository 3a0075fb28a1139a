/*
 * Tracks only the first touch, converts it to world space, and routes its phases to overridable
 * hooks and to a 2D collider picked when the touch begins. A subclass must call ProcessTouches
 * itself, since this class has no Update of its own. A touch that begins over a UI element is
 * flagged and ignored until it ends, because the flag is set only in the Began phase. The touched
 * object is held in subject until Ended and receives OnTouchBegan, OnTouch and OnTouchEnded
 * through SendMessage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Holds one touch sample in world units; deltaPosition is the change since the previously
/// processed sample, not since the touch began.
/// </summary>
public struct TouchInfo
{
    public Vector2 position;
    public Vector2 deltaPosition;

    public bool isUiTouch;

    public void Set(bool isUiTouch)
    {
        this.isUiTouch = isUiTouch;
    }

    public void Set(Vector2 pos, Vector2 deltaPos)
    {
        position = pos;
        deltaPosition = deltaPos;
    }

    public void Set(Vector2 pos, Vector2 deltaPos, bool isUiTouch)
    {
        position = pos;
        deltaPosition = deltaPos;
        this.isUiTouch = isUiTouch;
    }
}

public class InputController : MonoBehaviour
{
    GameObject subject;
    TouchInfo currentTouchInfo;
    // Input Region
    protected virtual void OnTouchAnywhere(TouchInfo info) { }
    protected virtual void OnTouchAnywhereBegan(TouchInfo info) { }
    protected virtual void OnTouchAnywhereEnded(TouchInfo info) { }

    /// <summary>
    /// Raycasts the screen point against every UI raycaster in the current EventSystem; any hit at
    /// all counts as over UI.
    /// </summary>
    private bool IsPointerOverUiObject(Vector2 pointer)
    {
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = pointer;
        List<RaycastResult> results = new List<RaycastResult>();

        EventSystem.current.RaycastAll(eventData, results);

        return (results.Count > 0);
    }

    protected void ProcessTouches()
    {
        if (!Camera.main){
            Debug.LogError("No main camera currently set. Make sure to tag your camera with MainCamera or Input won't work properly.");
            return;
        }

        if (Input.touchCount > 0)
        {
            Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            // Measured from the last stored position, so a new touch's first delta spans from
            // where the previous touch was; for example, last at (0,0) and now at (3,4) gives
            // (3,4).
            Vector2 deltaPos = new Vector2(touchPos.x - currentTouchInfo.position.x,
                                           touchPos.y - currentTouchInfo.position.y);

            currentTouchInfo.Set(touchPos, deltaPos);
            switch (Input.GetTouch(0).phase)
            {
                case TouchPhase.Began:
                    currentTouchInfo.Set(IsPointerOverUiObject(Input.GetTouch(0).position));
                    if (!currentTouchInfo.isUiTouch)
                    {
                        OnTouchAnywhereBegan(currentTouchInfo);

                        // Picks the 2D collider under the world point only while no object is
                        // held; a miss leaves subject null, and no message is sent.
                        if (subject == null)
                        {
                            Collider2D collider = Physics2D.OverlapPoint(currentTouchInfo.position);
                            if (collider != null)
                            {
                                subject = collider.gameObject;
                            }

                            if (subject)
                                subject.SendMessage("OnTouchBegan", currentTouchInfo, SendMessageOptions.DontRequireReceiver);
                        }
                    }
                    break;
                case TouchPhase.Moved:
                    if (!currentTouchInfo.isUiTouch)
                    {
                        OnTouchAnywhere(currentTouchInfo);
                        if (subject)
                            subject.SendMessage("OnTouch", currentTouchInfo, SendMessageOptions.DontRequireReceiver);
                    }

                    break;
                case TouchPhase.Stationary:
                    if (!currentTouchInfo.isUiTouch)
                    {
                        OnTouchAnywhere(currentTouchInfo);
                        if (subject)
                            subject.SendMessage("OnTouch", currentTouchInfo, SendMessageOptions.DontRequireReceiver);
                    }

                    break;
                case TouchPhase.Ended:
                    if (!currentTouchInfo.isUiTouch)
                    {
                        OnTouchAnywhereEnded(currentTouchInfo);
                        if (subject)
                        {
                            subject.SendMessage("OnTouchEnded", currentTouchInfo, SendMessageOptions.DontRequireReceiver);
                            subject = null;
                        }
                    }
                    break;
            }
        }
    }
}
