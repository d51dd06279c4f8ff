/*
 * Keeps the coin and gem counts in PlayerPrefs and raises a change event with the new total after
 * each write. Purchases check the balance first and return false without any change when it is
 * short. SpawnCoinSticker drops a coin sticker at a random offset around the pet.
 */
using UnityEngine;

public static class Inventory
{
    private static string coinsKey = "MONEY_AMMOUNT_";
    private static string gemsKey = "GEMS_AMMOUNT_";

    public static event System.Action<int> CoinCountChanged;
    public static event System.Action<int> GemCountChanged;

    public static int GetCoinCount()
    {
        // A missing key reads as 0.
        return PlayerPrefs.GetInt(coinsKey);
    }

    public static int GetGemCount()
    {
        return PlayerPrefs.GetInt(gemsKey);
    }

    public static bool CanUseCoins(int amount)
    {
        return GetCoinCount() >= amount;
    }

    public static bool PurchaseWithCoins(int amount)
    {
        // A balance equal to the price is enough: 100 coins buy a 100 item and leave 0, while a
        // 101 item returns false.
        if (!CanUseCoins(amount))
            return false;
        SetCoins(GetCoinCount() - amount);
        return true;
    }

    public static bool PurchaseWithGems(int amount)
    {
        if (GetGemCount() < amount)
            return false;
        SetGems(GetGemCount() - amount);
        return true;
    }

    public static void AddCoins(int amount)
    {
        SetCoins(GetCoinCount() + amount);
    }

    public static void AddGem(int amount)
    {
        SetGems(GetGemCount() + amount);
    }

    public static void SpawnCoinSticker()
    {
        Vector3 pet = PetBehaviour.instance.transform.position;
        // Offsets range from 1.6 to 5 on x and 1.6 to 3 on y, each with a random sign, so the
        // sticker never lands within 1.6 of the pet on either axis.
        float x = Random.Range(1.6f, 5f) * (Random.Range(0, 100) < 50 ? 1 : -1);
        float y = Random.Range(1.6f, 3f) * (Random.Range(0, 100) < 50 ? 1 : -1);

        StickerController.instance.TrySpawnSticker(eSticker.Coin, new Vector3(pet.x + x, pet.y + y, pet.z), pet,
                                                   StickerController.instance.GetSprite(eSticker.Coin), false);
    }

    private static void SetCoins(int count)
    {
        // The value is saved before the event, so listeners that call GetCoinCount read the new
        // total.
        PlayerPrefs.SetInt(coinsKey, count);
        if (CoinCountChanged != null)
            CoinCountChanged(count);
    }

    private static void SetGems(int count)
    {
        PlayerPrefs.SetInt(gemsKey, count);
        if (GemCountChanged != null)
            GemCountChanged(count);
    }
}
