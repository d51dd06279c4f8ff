/*
 * Shows the coin and gem counts from Inventory's static change events, padded to three digits, and
 * fires the animator's Pressed trigger on every update, including the first one in Start.
 */
using UnityEngine;
using TMPro;

public class CurrencyArea : MonoBehaviour
{
    public TextMeshProUGUI coinLabel;
    public TextMeshProUGUI gemLabel;
    public Animator CurrencyAnimator;

    private void Start()
    {
        // Subscribed here and removed in OnDestroy, because the static events would otherwise keep
        // calling into a destroyed component.
        Inventory.CoinCountChanged += UpdateCoins;
        Inventory.GemCountChanged += UpdateGems;

        UpdateCoins(Inventory.GetCoinCount());
        UpdateGems(Inventory.GetGemCount());
    }

    private void OnDestroy()
    {
        Inventory.CoinCountChanged -= UpdateCoins;
        Inventory.GemCountChanged -= UpdateGems;
    }

    void UpdateCoins(int count)
    {
        // Pads to three digits: 7 shows as 007, 42 as 042, and 123 and above unchanged.
        if (count < 10)
        {
            coinLabel.text = "00" + count.ToString();
        }
        else if (count < 100)
        {
            coinLabel.text = "0" + count.ToString();
        }
        else
        {
            coinLabel.text = count.ToString();
        }
        CurrencyAnimator.SetTrigger("Pressed");
    }

    void UpdateGems(int count)
    {
        if (count < 10)
        {
            gemLabel.text = "00" + count.ToString();
        }
        else if (count < 100)
        {
            gemLabel.text = "0" + count.ToString();
        }
        else
        {
            gemLabel.text = count.ToString();
        }
        CurrencyAnimator.SetTrigger("Pressed");
    }
}
