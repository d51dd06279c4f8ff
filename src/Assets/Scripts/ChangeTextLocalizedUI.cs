/*
 * Pushes the configured localized row into the shared book header through CanvasManager.
 */
using Google2u;
using TMPro;
using UnityEngine;

public class ChangeTextLocalizedUI : MonoBehaviour
{
    public Game.rowIds textToLocalize;

    public void ChangeText()
    {
        CanvasManager.instance.ChangeHeadetText(textToLocalize);
    }
}
