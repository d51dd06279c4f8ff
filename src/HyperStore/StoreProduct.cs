/*
 * Shows the localized price of one store product in a TextMeshPro label. The product is chosen by
 * index into HyperStoreManager's product id list. Start and UpdateStorePrice show "--", then run a
 * coroutine that waits for the store to initialize before looking up the product. ForceProduct
 * switches the index and looks up the product at once. BuyProductID records this button as
 * StoreUI.lastCaller before asking the manager to buy.
 */
using HyperStore;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;

namespace HyperStore
{
    public class StoreProduct : MonoBehaviour
    {

        /// <summary>
        /// Position in HyperStoreManager._products, not a product id.
        /// </summary>
        public int index;
        public TextMeshProUGUI text;

        string id;
        Product product;

        public void Start()
        {
            if (text != null)
            {
                text.text = "--";
            }
            StartCoroutine(SetProductPrice());
        }
        /// <summary>
        /// Unlike SetProductPrice, this does not wait for the store to initialize. It calls
        /// StopAllCoroutines first so a pending lookup cannot overwrite the new price.
        /// </summary>
        public void ForceProduct(int Index){
            StopAllCoroutines();
            index = Index;
            if (text != null)
            {
                text.text = "--";
            }
            id = HyperStoreManager._products[index];
            product = HyperStoreManager.m_StoreController.products.WithID(id);
            Debug.Log(string.Format("Set price of {0}", product.metadata.localizedTitle));
            if (text != null && product != null)
            {
                text.text = string.Format("{0}", product.metadata.localizedPriceString);
            }
        }
        public string GetCurrentProductName(){
            return HyperStoreManager.instance.GetProductNameByIndex(index);
        }
        IEnumerator SetProductPrice()
        {
            // Polls once per frame until the store reports it is initialized.
            while (!HyperStoreManager.instance.IsInitialized()) { yield return null; }
            id = HyperStoreManager._products[index];
            product = HyperStoreManager.m_StoreController.products.WithID(id);
            Debug.Log(string.Format("Set price of {0}", product.metadata.localizedTitle));
            if (text != null && product != null)
            {
                text.text = string.Format("{0}", product.metadata.localizedPriceString);
            }
        }
        public void UpdateStorePrice(){
            // Stops any earlier lookup so only one coroutine writes the label.
            StopAllCoroutines();
            if (text != null)
            {
                text.text = "--";
            }
            StartCoroutine(SetProductPrice());
        }
        public void BuyProductID()
        {
            // Set before buying so the reward particles in StoreUI start at this button's
            // position.
            StoreUI.lastCaller = this;
            HyperStoreManager.instance.BuyProductID(index);
        }
    }
}
