using System;
using System.Collections;
using UnityEngine;

public class ScreenTaker : MonoBehaviour
{
    public static ScreenTaker instance;

    void Awake()
    {
        instance = this;
    }

    public void CaptureRect(RectTransform rect, Action<Texture2D> onCaptured, TextureFormat format, Camera cam = null)
    {
        StartCoroutine(Capture((int)rect.rect.width, (int)rect.rect.height, onCaptured, format));
    }

    public void CaptureScreen(Action<Texture2D> onCaptured, TextureFormat format)
    {
        StartCoroutine(Capture(Screen.width, Screen.height, onCaptured, format));
    }

    // No renderer to read pixels from: the texture stays blank
    private IEnumerator Capture(int width, int height, Action<Texture2D> onCaptured, TextureFormat format)
    {
        yield return new WaitForEndOfFrame();
        Texture2D texture = new Texture2D(Mathf.Max(1, width), Mathf.Max(1, height), format, false);
        if (onCaptured != null)
            onCaptured(texture);
    }
}
