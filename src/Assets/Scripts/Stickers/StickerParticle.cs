/*
 * Drives one pooled sticker. Spawn resets it and starts Move, which slides it from origin to
 * target along translationCurve once per fixed update and then pulses its scale. Tap reports
 * through the static OnTap event only after landing and at most once per spawn. With autoTap, the
 * sticker blinks after five seconds and taps itself. When ExperienceBehaviour enters avatar mode,
 * active stickers cancel their coroutines, rejoin StickerController's queue and hide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UIBehaviours = UnityEngine.EventSystems;

public class StickerParticle : MonoBehaviour
{
    public delegate void Triggers(StickerParticle particle);
    public static event Triggers OnStepFinished;
    public static event Triggers OnTap;

    /// <summary>
    /// Sets the fraction of the path covered per fixed step; Spawn overwrites it.
    /// </summary>
    private float speed = 0.1f;
    public AnimationCurve translationCurve;

    private Vector3 OriginPosition;
    private Vector3 TargetPosition;
    private float step;
    public eSticker type;
    public SpriteRenderer mRenderer;
    public ScaleTweener tween;
    private Vector3 RadiusPosition;
    /// <summary>
    /// True while Move is sliding; Tap is ignored then.
    /// </summary>
    private bool OnPath;
    public System.Action ActionTapped;
    private bool autoTap;



    Color transparent = new Color(255, 255, 255, 0.7f);
    Vector3 smollSize = new Vector3(0.9f, 0.9f, 0.9f);
    public Color Invisible = new Color(255, 255, 255,0);
    public bool interactable;
    private void Start() {
        ExperienceBehaviour.OnAvatarMode += OnAxolotlEvolution;
    }

    private void OnDestroy() {
        ExperienceBehaviour.OnAvatarMode -= OnAxolotlEvolution;
    }

    /// <summary>
    /// Only active stickers re-queue themselves, because inactive ones were already returned to the
    /// queue when they were tapped.
    /// </summary>
    private void OnAxolotlEvolution() {
        if (gameObject.activeInHierarchy) {
            StopAllCoroutines();
            StickerController.instance.stickerQueue.Enqueue(this);
            Disable();
        }
    }

    public void Spawn(eSticker type, Vector3 targetPosition, Vector3 originPosition, Sprite sprite, float ispeed,  bool AutoTap = false, System.Action OnTap = null)
    {
        // Spawn also resets the tween's base scale to one, and the NewScale overload sets it
        // afterwards.
        interactable = true;
        ActionTapped = OnTap;
        this.type = type;
        speed = ispeed;
        TargetPosition = targetPosition;
        OriginPosition = originPosition;
        mRenderer.sprite = sprite;
        tween.OriginalScale = Vector3.one;
        mRenderer.color = transparent;
        transform.localScale = smollSize;

        // The object must be active before StartCoroutine, since Unity cannot start coroutines on
        // an inactive object.
        gameObject.SetActive(true);
        autoTap = AutoTap;

        mRenderer.color = Color.white;
        StartCoroutine(Move());
    }

    public void Spawn(eSticker type, Vector3 targetPosition, Vector3 originPosition,  Vector3 NewScale, Sprite sprite, float ispeed, bool AutoTap = false, System.Action OnTap = null) {
        this.Spawn(type, targetPosition, originPosition, sprite, ispeed, AutoTap, OnTap);
        // This is set after the base Spawn, which resets OriginalScale to one. It takes effect
        // when the landing pulse plays and when the object is disabled.
        tween.OriginalScale = NewScale;
    }


    IEnumerator Move()
    {
        transform.position = OriginPosition;
        step               = 0;
        OnPath             = true;

        // step grows by speed each fixed update. With speed 0.04 it reaches 1 after about 25
        // steps, roughly half a second at Unity's default 0.02 s fixed timestep.
        while (step <= 1)
        {

            transform.position = Vector3.Lerp(OriginPosition, TargetPosition, translationCurve.Evaluate(step));
            step               += speed;

            if (step >= 1)
            {
                if (OnStepFinished != null)
                {
                    OnStepFinished(this);
                }

                mRenderer.color = Color.white;
                OnPath          = false;
                tween.PlayTween();
                break;
            }
            yield return new WaitForFixedUpdate();
        }

        step = 1;
        OnPath = false;

        // Auto-tap waits 5 s and then blinks by swapping to a transparent color at intervals
        // shrinking from 0.2 s to 0.08 s, about 1.7 s in all, before tapping itself.
        if (autoTap) {

            yield return new WaitForSeconds(5);
            mRenderer.color = Invisible;
            yield return new WaitForSeconds(0.2f);
            mRenderer.color = Color.white;

            yield return new WaitForSeconds(0.2f);
            mRenderer.color = Invisible;
            yield return new WaitForSeconds(0.2f);
            mRenderer.color = Color.white;
            yield return new WaitForSeconds(0.2f);
            mRenderer.color = Invisible;
            yield return new WaitForSeconds(0.1f);
            mRenderer.color = Color.white;
            yield return new WaitForSeconds(0.1f);
            mRenderer.color = Invisible;
            yield return new WaitForSeconds(0.08f);
            mRenderer.color = Color.white;

            yield return new WaitForSeconds(0.08f);
            mRenderer.color = Invisible;
            yield return new WaitForSeconds(0.08f);
            mRenderer.color = Color.white;

            yield return new WaitForSeconds(0.08f);
            mRenderer.color = Invisible;
            yield return new WaitForSeconds(0.08f);
            mRenderer.color = Color.white;
            yield return new WaitForSeconds(0.08f);
            mRenderer.color = Invisible;
            yield return new WaitForSeconds(0.08f);
            mRenderer.color = Color.white;
            yield return new WaitForSeconds(0.08f);
            mRenderer.color = Invisible;
            yield return new WaitForSeconds(0.08f);
            mRenderer.color = Color.white;

            Tap();
        }

    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }

    public void Tap() {


        // A tap during flight or a repeat tap is ignored, and only Spawn sets interactable again.
        // StopAllCoroutines also cancels a pending auto-tap blink.
        if (!OnPath && interactable) {
            OnTap(this);
            StopAllCoroutines();
            interactable = false;
        }


    }

}
