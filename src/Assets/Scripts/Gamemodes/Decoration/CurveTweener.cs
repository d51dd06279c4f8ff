/*
 * Drives a float through an animation curve over a set duration and sends each sampled value to
 * UpdateVector subscribers, using a coroutine on the MonoBehaviour the caller passes to Play.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CurveTweener
{
    public AnimationCurve curve;
    public float duration = 0.3f;
    public event Action<float> UpdateVector;

    public void Play(MonoBehaviour runner)
    {
        runner.StartCoroutine(Tween());
    }

    private IEnumerator Tween()
    {
        for (float t = 0f; t < duration; t += Time.deltaTime)
        {
            Raise(curve.Evaluate(t / duration));
            yield return null;
        }
        // The loop stops before t reaches duration, so the curve's value at 1 is sent separately;
        // with duration 0 only this final value is sent.
        Raise(curve.Evaluate(1f));
    }

    private void Raise(float value)
    {
        if (UpdateVector != null)
            UpdateVector(value);
    }
}
