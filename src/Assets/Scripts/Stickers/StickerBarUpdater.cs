using UnityEngine;

public class StickerBarUpdater : MonoBehaviour {

	public StickerBarUpdater() {
	}
	public void UpdateBar(){
		ExperienceBehaviour.instance.UpdateCurrentSticker();
	}
}
