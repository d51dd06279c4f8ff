/*
 * Forwards a call to the ExperienceBehaviour instance so it refreshes its current sticker.
 */
using UnityEngine;

public class StickerBarUpdater : MonoBehaviour {

	public void UpdateBar(){
		ExperienceBehaviour.instance.UpdateCurrentSticker();
	}
}
