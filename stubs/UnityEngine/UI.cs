// Stand-in for Unity's UI, event system and video player (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Video),
// with only the members this project calls. UI positions are screen pixels; nothing is drawn or decoded.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.UI
{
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
}

namespace UnityEngine.EventSystems
{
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
}

namespace UnityEngine.Video
{
    // A clip of length 0 can't be decoded.
    public class VideoClip : Object
    {
        public uint width, height;
        public double length;
    }

    public class VideoPlayer : MonoBehaviour
    {
        VideoClip current;
        bool prepared;
        public double time;
        public RenderTexture targetTexture;
        public bool isPlaying { get; private set; }
        public event Action<VideoPlayer, string> errorReceived;
        public event Action<VideoPlayer> prepareCompleted, loopPointReached;

        public VideoClip clip
        {
            get => current;
            set
            {
                current = value;
                prepared = isPlaying = false;
                time = 0;
            }
        }

        public void Play()
        {
            if (current == null || current.length <= 0)
            {
                errorReceived?.Invoke(this, "cannot decode the clip");
                return;
            }
            if (!prepared)
            {
                prepared = true;
                prepareCompleted?.Invoke(this);
            }
            isPlaying = true;
        }

        public void Pause() => isPlaying = false;

        void Update()
        {
            if (isPlaying && (time += Time.deltaTime) >= current.length)
            {
                loopPointReached?.Invoke(this);
            }
        }
    }
}
