/*
 * Flies a sprite along a quadratic Bezier arc from origin to target over a set duration, then runs
 * the one-shot endCall and raises AnimationEnd. Play stops any flight in progress first, so a
 * reused object never runs two arcs at once.
 */
using System;
using System.Collections;
using UnityEngine;

public class CurvedAnimation : MonoBehaviour
{
    public SpriteRenderer mRenderer;
    public Action endCall;
    public event Action<CurvedAnimation> AnimationEnd;
    public float duration = 0.5f;

    public float curveHeight = 2f;

    public void Play(Vector3 origin, Vector3 target, Sprite sprite, Color color)
    {
        gameObject.SetActive(true);
        if (sprite != null)
            mRenderer.sprite = sprite;
        mRenderer.color = color;
        transform.position = origin;
        StopAllCoroutines();
        StartCoroutine(Fly(origin, target));
    }

    private IEnumerator Fly(Vector3 origin, Vector3 target)
    {
        // The control point sits curveHeight above the midpoint: origin (0,0), target (4,0) and
        // height 2 give (2,2), and at t = 0.5 the arc reaches height 1.
        Vector3 control = (origin + target) * 0.5f + new Vector3(0f, curveHeight, 0f);
        for (float t = 0f; t < duration; t += Time.deltaTime)
        {
            transform.position = Bezier(origin, control, target, t / duration);
            yield return null;
        }
        transform.position = target;

        // endCall is cleared before it runs, so code it calls can set a new one for the next
        // flight; AnimationEnd subscribers stay attached.
        Action call = endCall;
        endCall = null;
        if (call != null)
            call();
        if (AnimationEnd != null)
            AnimationEnd(this);
    }

    private Vector3 Bezier(Vector3 a, Vector3 b, Vector3 c, float t)
    {
        float u = 1f - t;
        return a * (u * u) + b * (2f * u * t) + c * (t * t);
    }
}
