/*
 * Refreshes each food slot whenever the panel is enabled. A slot holding a food ID of 0 or more
 * shows its draggable food with that food's sprite. An empty slot hides the food and shows a
 * no-food button instead. The noFoodButtons and freeFoodStuff arrays are indexed in parallel with
 * dragFoods, so each needs at least as many entries.
 */
using UnityEngine;

public class FoodStore : MonoBehaviour {

	public HungerBehaviour hungerRef;
	public DragFood[] dragFoods;
	public GameObject[] noFoodButtons;
	public GameObject[] freeFoodStuff;

	public void GiveFood (int iD) {
	}
	public void OnEnable() {

		int food = 0;
		for (int i = 0; i < dragFoods.Length; i++) {
			food = FoodDataManager.GetSlotFood (i);
			if (food >= 0)  { 
				dragFoods [i].gameObject.SetActive (true);
				noFoodButtons [i].SetActive (false );
				freeFoodStuff [ i ].SetActive ( false );
				dragFoods [i].FoodRenderer.sprite = FoodDataManager.GetSprite(food);
			} else {
				dragFoods [i].gameObject.SetActive (false);

				if (TutorialManager.OnMainTutorial) {
					noFoodButtons [i].SetActive (false );
					freeFoodStuff [ i ].SetActive ( false );
				} else {
					noFoodButtons [i].SetActive (true );

					// Example: 5 total foods with 4 locked leaves 1, so the free-food item shows.
					// During the main tutorial neither button appears.
					if ( FoodDataManager.TotalFoods - FoodDataManager.LockedFoodCount <=1 ) {
						freeFoodStuff [ i ].SetActive ( true );
					} else {
						freeFoodStuff [ i ].SetActive ( false );
					}
				}
			}
		}
	}
}
