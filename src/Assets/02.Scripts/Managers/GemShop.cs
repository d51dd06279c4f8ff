/*
 * Converts between currencies. One gem becomes coins delivered through a particle burst aimed at
 * the coin counter, and 500 coins become one gem.
 */
using UnityEngine;

public class GemShop : MonoBehaviour {

	public void ChangeGemsToCoins () {
		// The two callbacks add 288 coins and 1 coin; when each one runs is up to SpawnBunch. A
		// failed gem purchase only plays an error sound.
		if (Inventory.PurchaseWithGems (1)) {
                ParticleManager.instance.SpawnBunch(13,
                    this.transform.position,
                    ParticleManager.instance.ParticleSprites[4],
                    eParticleTarget.coins,
                    Color.white,
                    .1f,
                    () =>
                    {
                        Inventory.AddCoins(288);
                    },
                    () =>
                    {
                        Inventory.AddCoins(1);
                    },
                    null);
        }
        else {
			AudioManager.instance.PlaySound (eSoundClips.minigameError);
		}
	}

	public void ChangeCoinsToGems () {
		if (Inventory.PurchaseWithCoins (500)) {
			Inventory.AddGem (1);
		}
	}

}
