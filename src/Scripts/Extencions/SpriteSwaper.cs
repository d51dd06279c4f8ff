/*
 * Cycles an Image through sprites, advancing one frame every Delay seconds of game time and
 * wrapping back to the start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteSwaper : MonoBehaviour {

    [SerializeField]
    private Image imageRenderer;

    public Sprite[] sprites;
    private int CurrentIndex;

    private float LastTick;
    public float Delay = 0.7f;
    void FixedUpdate () {
        // LastTick starts at 0, so the first sprite shows on the first fixed update; at least one
        // sprite is expected.
        if (LastTick < Time.time)
        {
            LastTick = Time.time + Delay;
            imageRenderer.sprite = sprites[CurrentIndex];
            CurrentIndex++;
            if (CurrentIndex >= sprites.Length)
            {
                CurrentIndex = 0;
            }
        }

    }
}
