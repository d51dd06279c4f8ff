using HyperStore;
using UnityEngine;

// A store button: asks the store for its product; the reward comes only from a paid purchase (StoreUI.PurchaseCompleted).
public class StoreButtonUI : MonoBehaviour
{
    public int index;

    public void CalLReward()
    {
        HyperStoreManager.instance.BuyProductID(index);
    }
}
