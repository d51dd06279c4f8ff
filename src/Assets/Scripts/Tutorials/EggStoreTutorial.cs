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
        bool end = step == eEggTutorialStep.ENDTUTORIAL;
        if (end)
            PlayerPrefs.SetString(TutorialManager.eggTutorialKey, "DONE");

        for (int i = 0; i < steps.Length; i++)
            steps[i].SetActive(!end && i == (int)step);
    }
}
