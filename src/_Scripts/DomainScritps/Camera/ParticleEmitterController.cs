/*
 * Singleton that moves one of several pre-placed particle systems to a given point and plays it.
 */
using UnityEngine;

public class ParticleEmitterController : MonoBehaviour
{
    public static ParticleEmitterController instance;

    public enum eParticleType
    {
        Heart,
        Tap,
        EggTap,
        Spark,
        Poof
    }

    /// <summary>
    /// Indexed by the int value of eParticleType, so the array order must be Heart, Tap, EggTap,
    /// Spark, Poof.
    /// </summary>
    [SerializeField] ParticleSystem[] Systems;

    // Use this for initialization
    void Awake () {
        instance = this;
    }

    public void EmmitAtPosition(eParticleType type, Vector3 position, int Ammount = 1,bool hasChildren = false)
    {
        Systems[(int)type].transform.position = position;
        ParticleSystem.EmissionModule emissionModule = Systems[(int) type].emission;
        // Ammount becomes the emission rate over time, not a one-shot burst count.
        emissionModule.rateOverTime = Ammount;
        Systems[(int)type].Play();
    }


}
