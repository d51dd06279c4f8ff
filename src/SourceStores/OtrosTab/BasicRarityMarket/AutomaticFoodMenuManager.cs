/*
 * Puts the selected food into the first empty menu slot. It does nothing if a slot already holds
 * that food, and overwrites slot 0 when all slots are full.
 */
using UnityEngine;

public class AutomaticFoodMenuManager : MonoBehaviour
{

    public FoodMenuSlot[] allMySlots;
    public static AutomaticFoodMenuManager instance;

    void OnEnable()
    {
        // The most recently enabled instance wins.
        instance = this;
    }

    public void EquipFood()
    {
        for (int i = 0; i < allMySlots.Length; i++)
        {
            if (allMySlots[i].IsSameFood())
            {
                return;
            }
            else if (!allMySlots[i].HasFood())
            {
                allMySlots[i].SetFood();
                AudioManager.instance.PlaySound(eSoundClips.burbuja1);
                return;
            }
        }
        allMySlots[0].SetFood();
        AudioManager.instance.PlaySound(eSoundClips.burbuja1);
    }
}
