/*
 * Adds a CurveTweener's value to a stored base scale while the tween plays, and resets the
 * transform to that base scale when disabled.
 */
using UnityEngine;

public class ScaleTweener : MonoBehaviour {

    [SerializeField]
    private CurveTweener tweener;

    public Vector3 OriginalScale;
    public bool RunOnEnable;

    private bool Initialized;
    private void OnEnable() {
        if (!RunOnEnable) { return; }

        PlayTween();
    }

    public void PlayTween() {
        if (!gameObject.activeInHierarchy) { return; }
        if (!Initialized) {
            Initialized = true;
            tweener.UpdateVector += UpdateTransform;
        }
        tweener.Play(this);
    }

    private void UpdateTransform(float value) {
        // The value is added to x and y, and z is pinned to 1, so a value of 0.2 on OriginalScale
        // (1,1,1) gives (1.2,1.2,1).
        transform.localScale = new Vector3(OriginalScale.x + value, OriginalScale.y + value, 1.0f);
    }

    private void OnDisable() {
        transform.localScale = OriginalScale;
    }

}
