/*
 * Pools sticker particles in a queue, launches them from an origin to a target, and turns taps on
 * them into rewards. Particles are taken from the front of the queue, created on demand when it is
 * empty, and put back after a tap. The static StickerParticle events are the link: Awake
 * subscribes to them and OnDestroy removes the handlers. Coin and map stickers send a particle to
 * their counter and grant coins or travel energy. Every other type flies to stickerTarget, pulses
 * the bar and raises OnStickerTap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StickerController : MonoBehaviour
{
    public delegate void StickerControllerAction(eSticker type);

    public Sprite goldSprite;
    public Sprite coinSprite;
    public Sprite mapSprite;
    public Sprite[] sprites;
    public Sprite[] spritesBroken;
    public Color[] stickerColors;
    public static StickerController instance;
    public StickerParticle ParticlePrefab;

    public static StickerControllerAction OnStickerTap;
    /// <summary>
    /// Holds inactive particles first in, first out, so the particle returned longest ago is reused
    /// first.
    /// </summary>
    public Queue<StickerParticle> stickerQueue = new Queue<StickerParticle>();

    public ScaleTweener barTween;
    public Transform stickerTarget;
    void Awake()
    {
        // Only the first instance claims the singleton and gets empty sprite caches sized to the
        // number of eSticker names. The pool and the event subscriptions below run for every
        // instance.
        if (instance == null)
        {
            instance = this;
            sprites = new Sprite[System.Enum.GetNames(typeof(eSticker)).Length];
            spritesBroken = new Sprite[sprites.Length];
        }

        // Prewarms ten particles so early spawns do not have to instantiate.
        for (int i = 0; i < 10; i++)
        {
            InstantiateParticle();
        }

        StickerParticle.OnStepFinished += OnParticleFinished;
        StickerParticle.OnTap          += OnParticleTapped;
    }

    void OnDestroy()
    {
        StickerParticle.OnStepFinished -= OnParticleFinished;
        StickerParticle.OnTap          -= OnParticleTapped;
    }

    public Sprite GetSprite(eSticker StickerType)
    {
        // Loads lazily and caches by enum value. Map and Coin return their assigned sprites
        // without touching the cache. Any other type loads from Resources, for example value 3
        // reads Colors/Sprites/Color_3_1, and a failed load stores null, so the next call tries
        // again.
        if (sprites[(int)StickerType] == null) {
            if (StickerType == eSticker.Map) { return mapSprite; }
            if (StickerType == eSticker.Coin) { return coinSprite; }

            sprites[(int)StickerType] = Resources.Load<Sprite>("Colors/Sprites/Color_" + (int)StickerType + "_1");
        }
        return sprites[(int)StickerType];
    }

  
    public Sprite GetBrokenSprite(eSticker StickerType) {
        // Uses the same lazy cache for the broken variant, loaded from Stickers/Sprites with the
        // _2 suffix. Map and Coin get no special case here.
        if (spritesBroken[(int)StickerType] == null) {
            spritesBroken[(int)StickerType] = Resources.Load<Sprite>("Stickers/Sprites/Sticker_" + (int)StickerType + "_2");
        }
        return spritesBroken[(int)StickerType];
    }

    public Color GetColor(eSticker Type)
    {
        // Indexes stickerColors by enum value, so the array must follow eSticker order.
        return stickerColors[(int)Type];
    }

    private void InstantiateParticle()
    {
        stickerQueue.Enqueue(Instantiate(ParticlePrefab));
    }


    public void SpawnBunch(eSticker mainType, Vector3 originPosition, Sprite sprite, int ammount) {
        StartCoroutine(SpawnBunchRoutine(mainType,originPosition, sprite, ammount));
    }

    IEnumerator SpawnBunchRoutine(eSticker mainType, Vector3 originPosition, Sprite sprite, int ammount) {

        // Each sticker lands at a random offset from the origin, x by 1.6 to 5 and y by 1.6 to 3,
        // each sign flipped on a 50% roll, for example (-3.2, 2.0). Spawns are spaced 0.05 to 0.35
        // seconds apart.
        for (int i = 0; i < ammount; i++) {
            float DistanceA = Random.Range(1.6f, 5);
            float DistanceB = Random.Range(1.6f, 3);
            DistanceA *= Random.Range(0, 100) < 50 ? 1 : -1;
            DistanceB *= Random.Range(0, 100) < 50 ? 1 : -1;
            TrySpawnSticker(mainType, new Vector3(originPosition.x + DistanceA, originPosition.y+ DistanceB, originPosition.z), originPosition, GetSprite(mainType), false);
            yield return new WaitForSeconds(Random.Range(0.05f,0.35f));
        }
    }

    public void TrySpawnSticker(eSticker type, Vector3 targetPosition, Vector3 originPosition,Sprite sprite, bool AutoTap=false, System.Action OnStickerTap = null)
    {
        // An empty pool grows by one so Dequeue never throws, and the pool is never trimmed. The
        // 0.04 is the particle's progress per fixed step, so it takes about 25 steps to land.
        if (stickerQueue.Count == 0)
        {
            InstantiateParticle();
            
        }
        stickerQueue.Dequeue().Spawn(type, targetPosition, originPosition, sprite, 0.04f, AutoTap, OnStickerTap);
    }
    public void TrySpawnSticker(eSticker type, Vector3 targetPosition, Vector3 originPosition,Vector3 NewScale, Sprite sprite, bool AutoTap = false, System.Action OnStickerTap = null)
    {
        if (stickerQueue.Count == 0)
        {
            InstantiateParticle();
            
        }
        stickerQueue.Dequeue().Spawn(type, targetPosition, originPosition, NewScale, sprite, 0.04f, AutoTap, OnStickerTap);
    }

    private void OnParticleFinished(StickerParticle sticker)
    {
    }
    /// <summary>
    /// Picks the reward by type. The particle is launched from the sticker's position with its
    /// sprite, and the reward runs in the callback handed to ParticleManager.
    /// </summary>
    private void OnParticleTapped(StickerParticle sticker)
    {
        if (sticker.type == eSticker.Coin) {
            ParticleManager.instance.SpawnParticle(sticker.transform.position, sticker.mRenderer.sprite,ParticleManager.instance.ParticleTargets[(int)eParticleTarget.coins], () => { CurrencyRedeem(); });
        } else if (sticker.type == eSticker.Map) {
            ParticleManager.instance.SpawnParticle(sticker.transform.position, sticker.mRenderer.sprite,ParticleManager.instance.ParticleTargets[(int)eParticleTarget.explore], () => { MapRedeem(); });
        } else {
            // the sticker goes back to the queue and may be spawned again before the particle lands
            eSticker type = sticker.type;
            System.Action actionTapped = sticker.ActionTapped;
            ParticleManager.instance.SpawnParticle(sticker.transform.position, sticker.mRenderer.sprite, stickerTarget, () => { StickerTaped(type); if (actionTapped != null) { actionTapped(); } });
        }

        // Hides the sticker and returns it to the pool for TrySpawnSticker to reuse.
        sticker.Disable();
        stickerQueue.Enqueue(sticker);
    }

    private void StickerTaped(eSticker type)
    {
        barTween.PlayTween();
        
        if (OnStickerTap != null)
        {
            OnStickerTap(type);
        }
    }

    private void MapRedeem() {
        Debug.Log("ADD TRAVEL ENERGY");
        TravelBehaviour.instance.AddTravelEnergy(25);
    }
    private void CurrencyRedeem()
    {
        Inventory.AddCoins(1);
    }
    public eSticker GetStickerByColor(eAxolType color) {
        switch (color) {
            default: return eSticker.Experience;
        }
    }
}
