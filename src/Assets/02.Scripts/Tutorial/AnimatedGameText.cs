/*
 * Shows a localized game text on a label and keeps one end callback, which the dialog's next
 * button runs once and then clears.
 */
using System;
using TMPro;
using UnityEngine;

public class AnimatedGameText : MonoBehaviour
{
    public TextMeshProUGUI label;

    private Action onEnd;

    public void TriggerAnimation(Google2u.Game.rowIds id, Action onStart = null, Action onEnd = null)
    {
        label.UpdateText(LanguageWizard.GetGameText(id));
        this.onEnd = onEnd;
        if (onStart != null)
            onStart();
    }

    // The dialog's next button
    public void Next()
    {
        // The callback is cleared before it runs, so a callback that starts a new TriggerAnimation
        // keeps that new onEnd, and a second tap with nothing stored does nothing.
        Action end = onEnd;
        onEnd = null;
        if (end != null)
            end();
    }
}
