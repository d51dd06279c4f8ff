/*
 * Makes the camera clear to a solid colour for its first render, then clear only depth afterwards
 * unless NoClearAfterStart is set.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class AutoClearRT : MonoBehaviour {
    public bool NoClearAfterStart = false;

	private void Start ()
    {
        GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
	}
	
	private void OnPostRender()
    {
        if (!NoClearAfterStart)
        {
            // Earlier frames' colour stays in the target from here on.
            GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
        }
	}
}
