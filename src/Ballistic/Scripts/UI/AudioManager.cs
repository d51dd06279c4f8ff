using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    public AudioSource source;
    public AudioClip[] clips;

    void Awake()
    {
        instance = this;
    }

    public void PlaySound(eSoundClips clip)
    {
        source.PlayOneShot(clips[(int)clip]);
    }
}
