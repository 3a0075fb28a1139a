/*
 * Plays clip once on a new object parented to parent, with pitch 1 plus up to ±0.1 times
 * pitchVariation, and destroys that object after clip.length seconds.
 */
using UnityEngine;

public static class SoundManager
{
    public static void PlaySFXSound(AudioClip clip, float volume, Transform parent, float pitchVariation)
    {
        AudioSource source = new GameObject("SFX " + clip.name).AddComponent<AudioSource>();
        source.transform.parent = parent;
        source.clip = clip;
        source.volume = volume;
        source.pitch = 1 + Random.Range(-0.1f, 0.1f) * pitchVariation;
        source.Play();
        Object.Destroy(source.gameObject, clip.length);
    }
}
