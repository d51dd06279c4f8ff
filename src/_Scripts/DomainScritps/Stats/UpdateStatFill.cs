/*
 * Sizes and positions a RectTransform bar from one AxolotlStats value and follows its change
 * event. Both the anchored y and the size y move linearly between their Min and Max values as the
 * stat goes from 0 to 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateStatFill : MonoBehaviour {

    public eAxolotlStat stat;
    private RectTransform Fill;
    public float MinAnchoredPosition = -91.4f;
    public float MaxAnchoredPosition = 2;
    public float MinSizeDelta = -171.9f;
    public float MaxSizeDelta = 14.9f;

    void Start () {

        if (Fill == null)
        {
            Fill = GetComponent<RectTransform>();
        }
        AxolotlStats.StatEvents[(int)stat] += UpdateImage;
        UpdateImage(AxolotlStats.GetStat(stat));
    }

    void OnDestroy()
    {
        AxolotlStats.StatEvents[(int)stat] -= UpdateImage;
    }

    void UpdateImage (float value)
    {
        if (value < 90)
        {
            // Example: a value of 45 gives t = 0.45, an anchored y of −91.4 + 0.45 × 93.4 ≈ −49.4,
            // and a size y of about −87.8.
            Fill.anchoredPosition = new Vector2(Fill.anchoredPosition.x, Mathf.Lerp(MinAnchoredPosition, MaxAnchoredPosition, Mathf.InverseLerp(0, 100, value)));
            Fill.sizeDelta = new Vector2(Fill.sizeDelta.x, Mathf.Lerp(MinSizeDelta, MaxSizeDelta, Mathf.InverseLerp(0, 100, value)));
        }
        else if (value > 90 && value < 100)
        {
            // Values above 90 and below 100 leave the bar unchanged.
            return;
        }
	    else if (value >= 100)
	    {
		    // At 100 or more, InverseLerp clamps to 1, so the bar takes MaxAnchoredPosition and
		    // MaxSizeDelta.
		    Fill.anchoredPosition = new Vector2(Fill.anchoredPosition.x, Mathf.Lerp(MinAnchoredPosition, MaxAnchoredPosition, Mathf.InverseLerp(0, 100, value)));
		    Fill.sizeDelta = new Vector2(Fill.sizeDelta.x, Mathf.Lerp(MinSizeDelta, MaxSizeDelta, Mathf.InverseLerp(0, 100, value)));
	    }
    }
}
