/*
 * Keeps a static instance set in Awake and activates only the step object at the enum's integer
 * value, hiding the others; an out-of-range value hides all of them.
 */
using UnityEngine;

public class EggStoreTutorial : MonoBehaviour
{
    public static EggStoreTutorial instance;

    public GameObject[] steps;

    void Awake()
    {
        instance = this;
    }

    public void PlayStep(eEggTutorialStep step)
    {
        for (int i = 0; i < steps.Length; i++)
            steps[i].SetActive(i == (int)step);
    }
}
