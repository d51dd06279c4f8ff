/*
 * Copies screen pixels into a new Texture2D, either the whole screen or the screen area a
 * RectTransform covers, and passes the texture to a callback once the frame has been rendered.
 * Each capture runs as its own coroutine on this object, so several can be pending at once.
 */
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
        Vector3[] corners = new Vector3[4];
        rect.GetWorldCorners(corners);
        // World corners 0 and 2 are bottom-left and top-right; converting them with the given
        // camera gives the screen-space rectangle's lower and upper bounds.
        Vector2 min = RectTransformUtility.WorldToScreenPoint(cam, corners[0]);
        Vector2 max = RectTransformUtility.WorldToScreenPoint(cam, corners[2]);
        StartCoroutine(Capture(new Rect(min.x, min.y, max.x - min.x, max.y - min.y), onCaptured, format));
    }

    public void CaptureScreen(Action<Texture2D> onCaptured, TextureFormat format)
    {
        StartCoroutine(Capture(new Rect(0, 0, Screen.width, Screen.height), onCaptured, format));
    }

    // Pixels can be read once the frame is rendered
    private IEnumerator Capture(Rect area, Action<Texture2D> onCaptured, TextureFormat format)
    {
        yield return new WaitForEndOfFrame();
        // The size is rounded to whole pixels, and mipmaps are off.
        Texture2D texture = new Texture2D(Mathf.RoundToInt(area.width), Mathf.RoundToInt(area.height), format, false);
        texture.ReadPixels(area, 0, 0);
        // Apply uploads the pixels read on the CPU to the GPU copy of the texture.
        texture.Apply();
        // Each call hands a new texture to the callback, which is skipped when null.
        if (onCaptured != null)
            onCaptured(texture);
    }
}
