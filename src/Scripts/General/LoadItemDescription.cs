/*
 * Opens the description box and fills it with the localised text of the tapped item from room 0.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LoadItemDescription : MonoBehaviour 
{
    public GameObject descriptionBox;
    public TextMeshProUGUI description;

    public void OnTap(int ItemID)
    {
        descriptionBox.SetActive(true);
        description.UpdateText(LanguageWizard.GetItemDescription(ItemID, 0), 0);
    }
}
