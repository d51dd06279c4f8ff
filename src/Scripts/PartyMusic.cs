/*
 * Switches the audio source to the party clip and starts it from the beginning.
 */
using UnityEngine;

public class PartyMusic : MonoBehaviour
{
    public AudioSource source;
    public AudioClip partyClip;

    public void PlayPartyMusic()
    {
        source.clip = partyClip;
        source.Play();
    }
}
