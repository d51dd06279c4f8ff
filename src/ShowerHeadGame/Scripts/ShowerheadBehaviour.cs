/*
 * Shows dirt on the axolotl through the alpha of overlay sprites chosen by age: set fully on or
 * off, faded back up to full over dirtFadeTime, or lowered by cleanValue on each Dirt call.
 * GetStartShowerPos puts the showerhead back at its start transform.
 */
using System.Collections;
using UnityEngine;

public class ShowerheadBehaviour : MonoBehaviour
{
    public SpriteRenderer[] babyDirt;
    public SpriteRenderer[] childDirt;
    public SpriteRenderer[] adultDirt;

    public float cleanValue = 0.1f;

    public Transform startPosition;

    private float dirtFadeTime = 3f;

    public void TurnOnDirt(eAxolotlAge age, bool status)
    {
        foreach (SpriteRenderer dirt in GetDirt(age))
            SetAlpha(dirt, status ? 1f : 0f);
    }

    public void TurnOnDirtSlowly(eAxolotlAge age)
    {
        StartCoroutine(DirtSlowly(GetDirt(age)));
    }

    public void Dirt(SpriteRenderer[] dirt)
    {
        foreach (SpriteRenderer renderer in dirt)
            SetAlpha(renderer, Mathf.Max(0f, renderer.color.a - cleanValue));
    }

    public void GetStartShowerPos()
    {
        transform.position = startPosition.position;
    }

    private SpriteRenderer[] GetDirt(eAxolotlAge age)
    {
        switch (age)
        {
            case eAxolotlAge.BABY: return babyDirt;
            case eAxolotlAge.CHILD: return childDirt;
            case eAxolotlAge.ADULT: return adultDirt;
            // An age without overlays gets an empty array, so callers loop over nothing.
            default: return new SpriteRenderer[0];
        }
    }

    private void SetAlpha(SpriteRenderer renderer, float alpha)
    {
        Color color = renderer.color;
        color.a = alpha;
        renderer.color = color;
    }

    private IEnumerator DirtSlowly(SpriteRenderer[] dirt)
    {
        // Each overlay's starting alpha is recorded so it fades from where it was rather than from
        // 0.
        float[] from = new float[dirt.Length];
        for (int i = 0; i < dirt.Length; i++)
            from[i] = dirt[i].color.a;

        for (float t = 0f; t < dirtFadeTime; t += Time.deltaTime)
        {
            for (int i = 0; i < dirt.Length; i++)
                SetAlpha(dirt[i], Mathf.Lerp(from[i], 1f, t / dirtFadeTime));
            yield return null;
        }
        // Sets full alpha at the end, because the loop exits before t reaches dirtFadeTime.
        for (int i = 0; i < dirt.Length; i++)
            SetAlpha(dirt[i], 1f);
    }
}
