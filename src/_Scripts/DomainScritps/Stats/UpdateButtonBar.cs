/*
 * Fills an Image from one AxolotlStats value and keeps it current through that stat's event.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateButtonBar : MonoBehaviour
{
    public eAxolotlStat stat;
    public float Amount;
    private Image imageToFill;

    private void Start()
    {
        if (imageToFill == null)
        {
            imageToFill = GetComponent<Image>();
        }

        // StatEvents is indexed by the stat's int value; the direct call sets the fill before any
        // event arrives.
        AxolotlStats.StatEvents[(int)stat] += UpdateImage;
        UpdateImage(AxolotlStats.GetStat(stat));
    }

    void OnDestroy()
    {
        AxolotlStats.StatEvents[(int)stat] -= UpdateImage;
    }

    void UpdateImage(float value)
    {
        // Maps 0..100 to 0..1 with clamping: 50 gives 0.5, and 150 gives 1.
        imageToFill.fillAmount = Mathf.InverseLerp(0, 100, value);
    }
}
