// Stand-in for Unity's video player (UnityEngine.Video): nothing is decoded; a clip of length 0 can't be.
using System;

namespace UnityEngine.Video;

public class VideoClip : Object
{
    public uint width, height;
    public double length;
}

public class VideoPlayer : MonoBehaviour
{
    VideoClip current;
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
            isPlaying = false;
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
        isPlaying = true;
    }

    public void Pause() => isPlaying = false;

    void Update()
    {
        // Past the end, loopPointReached fires every frame and play continues; Unity raises it
        // once, then stops or loops.
        if (isPlaying && (time += Time.deltaTime) >= current.length)
        {
            loopPointReached?.Invoke(this);
        }
    }
}
