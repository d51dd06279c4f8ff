/*
 * Keeps a static reference to the last awakened instance and shows only the step object whose
 * index equals the given enum value, storing that index; a value outside the array hides every
 * step.
 */
using UnityEngine;

public class ChestTutorial : MonoBehaviour
{
    public static ChestTutorial instance;

    public int currentStep;
    public GameObject[] steps;

    void Awake()
    {
        instance = this;
    }

    public void PlayStep(eChestTutotrialStep step)
    {
        currentStep = (int)step;
        for (int i = 0; i < steps.Length; i++)
            steps[i].SetActive(i == currentStep);
    }
}
