/*
 * Each time the object is enabled, it shows one model per unlocked axolotl type and sets up the
 * end scene by how many are unlocked. CheckAxolotlsUnlock must run first, because it fills
 * currentLevel, the unlocked count that CheckEndGameLevel switches on.
 */
using UnityEngine;

public class LoadEndGame : MonoBehaviour
{
    private int currentLevel;
    public GameObject[] axolotlsObjs;
    public GameObject[] stonesMold;
    public GameObject dirtWater, algae, backlight;

    void OnEnable()
    {
        CheckAxolotlsUnlock();
        CheckEndGameLevel();
    }

    private void CheckAxolotlsUnlock()
    {
        currentLevel = 0;
        // Array index i is used as the eAxolType value, so axolotlsObjs must follow the enum's
        // order.
        for (int i = 0; i < axolotlsObjs.Length; i++)
        {
            if (AxolotlEvolution.IsAxolotlUnlocked((eAxolType)i))
            {
                axolotlsObjs[i].SetActive(true);
                currentLevel++;
            }
            else
            {
                axolotlsObjs[i].SetActive(false);
            }
        }
        Debug.Log(currentLevel);
    }

    private void CheckEndGameLevel()
    {
        // Zero unlocked shows dirty water; one clears everything; two adds algae; three to seven
        // add algae and mold on the stones; eight adds algae and the backlight. Any other count
        // leaves the objects as they were.
        switch (currentLevel)
        {
            case 0:
                AbleMold(false);
                dirtWater.SetActive(true);
                algae.SetActive(false);
                backlight.SetActive(false);
                break;
            case 1:
                AbleMold(false);
                dirtWater.SetActive(false);
                algae.SetActive(false);
                backlight.SetActive(false);
                break;
            case 2:
                AbleMold(false);
                dirtWater.SetActive(false);
                algae.SetActive(true);
                backlight.SetActive(false);
                break;
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
                AbleMold(true);
                dirtWater.SetActive(false);
                algae.SetActive(true);
                backlight.SetActive(false);
                break;
            case 8:
                AbleMold(false);
                dirtWater.SetActive(false);
                algae.SetActive(true);
                backlight.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Turns every mold stone on or off together.
    /// </summary>
    private void AbleMold(bool able)
    {
        for (int i = 0; i < stonesMold.Length; i++)
        {
            stonesMold[i].SetActive(able);
        }
    }

    private void SetAll(bool set)
    {
        AbleMold(set);
        dirtWater.SetActive(set);
        algae.SetActive(set);
        backlight.SetActive(set);
    }
}
