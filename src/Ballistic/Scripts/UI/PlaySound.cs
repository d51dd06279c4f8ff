/*
 * Plays the Inspector-chosen clip through AudioManager when Play is called.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{
    public eSoundClips clip;

    public void Play()
    {
        AudioManager.instance.PlaySound(clip);
    }
}
