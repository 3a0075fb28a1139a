// Plain stand-in for GAF's baked Flash animation clip (GAF.Core): nothing is drawn; a named sequence plays for
// sequenceLength seconds, then loops or ends.
using UnityEngine;

namespace GAF.Core;

public class GAFBakedMovieClip : MonoBehaviour
{
    public float sequenceLength = 0.5f;
    public string sequenceName = "";
    public bool looping = true;
    public bool isPlaying = true;
    public float sequenceTime;

    public bool sequenceEnded => !looping && sequenceTime >= sequenceLength;

    public void setSequence(string name, bool loop)
    {
        sequenceName = name;
        looping = loop;
        sequenceTime = 0;
        isPlaying = true;
    }

    public void play() => isPlaying = true;
    public void pause() => isPlaying = false;

    public void gotoAndPlay(uint frameNumber)
    {
        sequenceTime = (frameNumber - 1) / 30f;
        isPlaying = true;
    }

    void Update()
    {
        if (isPlaying && (sequenceTime += Time.deltaTime) >= sequenceLength && looping)
        {
            sequenceTime -= sequenceLength;
        }
    }
}
