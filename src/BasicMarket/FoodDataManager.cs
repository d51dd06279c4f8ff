/*
 * Stores food unlocks and each slot's chosen food in PlayerPrefs, and caches food sprites. A food
 * counts as unlocked when its key exists, and food 0 is always unlocked. The locked list is built
 * from those keys on first use. After that, UnlockFood keeps it up to date, and it feeds
 * LockedFoodCount and random locked picks.
 */
using System.Collections.Generic;
using UnityEngine;

public static class FoodDataManager
{
    static string FoodKey = "AxolFood_";
    static string SlotFoodKey = "SlotFood_";
    public static int TotalFoods = 24;
    static Sprite[] foodSprites = new Sprite[TotalFoods];

    public static int GetSlotFood(int slotID)
    {
        // Returns -1 when the slot has never been set, which marks it as empty.
        return PlayerPrefs.GetInt(SlotFoodKey + slotID, -1);
    }

    public static void SetSlotFood(int slotID, int value)
    {
        PlayerPrefs.SetInt(SlotFoodKey + slotID, value);
    }

    static List<int> _LockedFoods = null;
    static List<int> LockedFoods
    {
        get
        {
            // Built once on first access; later changes reach it only through UnlockFood.
            if (_LockedFoods == null)
            {
                _LockedFoods = new List<int>();
                for (int i = 0; i < TotalFoods; i++)
                {
                    if (!isFoodUnlocked(i))
                    {
                        _LockedFoods.Add(i);
                    }
                }
            }
            return _LockedFoods;
        }
    }

    public static int LockedFoodCount { get { return LockedFoods.Count; } }

    public static int GetRandomLockedFood()
    {
        if (LockedFoods.Count != 0)
        {
            return LockedFoods[Random.Range(0, LockedFoods.Count)];
        }
        // -1 means every food is already unlocked.
        return -1;
    }


    public static Sprite GetSprite(int id)
    {
        if (foodSprites[id] == null)
        {
            foodSprites[id] = Resources.Load<Sprite>("Food/Food_" + id);
        }
        return foodSprites[id];
    }

    public static bool isFoodUnlocked(int id)
    {
        return id == 0 ? true : PlayerPrefs.HasKey(FoodKey + id);
    }

    public static void UnlockFood(int id)
    {
        PlayerPrefs.SetInt(FoodKey + id, 1);
        if (LockedFoods.Contains(id))
        {
            LockedFoods.Remove(id);
        }
    }
}
