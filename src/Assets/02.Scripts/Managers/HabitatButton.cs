/*
 * Switches the habitat UI to the tapped ID, skipping the call when that habitat is already
 * current.
 */
using UnityEngine;

public class HabitatButton : MonoBehaviour {

	public HabitatUI habitat;

	public void OnTap (int ID) {
		if (habitat.CurrentHabitatID != ID) {
			habitat.SetHabitat (ID);
		}
	}
}
