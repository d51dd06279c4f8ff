/*
 * Represents one tappable crustacean. Each click pays rewardPerTap coins, spawns a coin sticker at
 * a random offset and counts down the remaining taps. On the last tap it asks the
 * CrustaceanManager on its parent to return it to the pool and plays a poof effect.
 * CrustaceanManager calls Restart to refill the taps and activate it, and OnEnable rewinds the
 * animator each time it appears.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SceneCrustaceans : MonoBehaviour, IPointerClickHandler {

    Animator animationValues;
    public int maxTaps = 3;
    /// <summary>
    /// Reset to maxTaps by Restart.
    /// </summary>
    int totalTaps = 3;
    public int rewardPerTap = 1;

    void Awake()
    {
        animationValues = GetComponent<Animator>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnTap();
    }

    void OnEnable()
    {
        animationValues.Rebind();
        animationValues.Play("CashrimpTapClean");
    }

    public void Restart()
    {
        totalTaps = maxTaps;
        gameObject.SetActive(true);
    }

    public void OnTap()
    {
        if (animationValues == null) animationValues = GetComponent<Animator>();
        // The Tap trigger is skipped on the final tap, since GiveReward deactivates the object
        // right after.
        if (totalTaps > 1) animationValues.SetTrigger("Tap");
        AudioManager.instance.PlaySound(eSoundClips.tapburbuja);
        GiveReward();
    }

    void GiveReward()
    {
        Inventory.AddCoins(rewardPerTap);
        eSticker _coin = eSticker.Coin;

        // Offsets are 1.6–5 horizontally and 1.6–3 vertically, each with a random sign, so the
        // sticker never lands within 1.6 units of the centre on either axis.
        float X = Random.Range(1.6f, 5f);
        float Y = Random.Range(1.6f, 3f);

        X = X * ((Random.Range(0, 100) < 50) ? 1 : -1);
        Y = Y * ((Random.Range(0, 100) < 50) ? 1 : -1);

        StickerController.instance.TrySpawnSticker(_coin, new Vector3(transform.position.x + X, transform.position.y + Y, -5f),
                                                   transform.position,  StickerController.instance.GetSprite(_coin), false);

        // With maxTaps 3, the third tap brings the count to 0 and calls Die.
        if (--totalTaps <= 0) Die();
    }

    void Die()
    {
        // The parent transform must hold the CrustaceanManager.
        transform.parent.GetComponent<CrustaceanManager>().RemoveCrustacean(this);
        ParticleEmitterController.instance.EmmitAtPosition(ParticleEmitterController.eParticleType.Poof, new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.5f), 25, false);
    }
}
