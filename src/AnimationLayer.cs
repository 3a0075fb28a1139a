using GAF.Core;
using UnityEngine;

// Plays named sequences on a GAF clip; a sequence that doesn't loop falls back to the default one when it ends.
public class AnimationLayer : MonoBehaviour
{
    private GAFBakedMovieClip clip;
    private string defaultAnimation;

    private GAFBakedMovieClip Clip
    {
        get { return clip ? clip : clip = GetComponent<GAFBakedMovieClip>(); }
    }

    public void SetBakedMovieClip(GAFBakedMovieClip bakedMovieClip)
    {
        clip = bakedMovieClip;
    }

    public void SetDefaultAnimation(string sequenceName)
    {
        defaultAnimation = sequenceName;
    }

    public void Play(string sequenceName, bool loop, bool restart)
    {
        if (restart || Clip.sequenceName != sequenceName)
        {
            Clip.setSequence(sequenceName, loop);
        }
    }

    public string GetCurrentSequenceName()
    {
        return Clip.sequenceName;
    }

    private void Update()
    {
        if (defaultAnimation != null && (Clip.sequenceEnded || Clip.sequenceName == ""))
        {
            Play(defaultAnimation, true, true);
        }
    }
}
