/*
 * Displays one habitat. On enable it reads every slot from HabitatController and shows or hides
 * the matching HabitatAxolotl. SetHabitatLevel turns on one level's objects, turns off those of
 * every other level, and saves the level to PlayerPrefs.
 */
using UnityEngine;

public class HabitatObject : MonoBehaviour {

	public int HabitatId;
	string levelKey = "HABITAT_LEVEL_";
	public int level
	{
		// Reads 0 when no level has been saved for this habitat, since PlayerPrefs.GetInt defaults
		// to 0.
		get { return PlayerPrefs.GetInt(levelKey + HabitatId);}
		set { PlayerPrefs.SetInt(levelKey + HabitatId, value);}
	}
	public HabitatLevelList[] LevelPairs;

	int TotalAxolotls
	{
		get { return HabitatController.GetHabitatLength(HabitatId); }
	}
	/// <summary>
	/// Returns the index of the first filled slot, or 0 when no slot is filled.
	/// </summary>
	int ActiveAxolotls
	{
		get
		{ 
			for (int i = 0; i < TotalAxolotls; i++) {
				int aux = HabitatController.GetHabitatSlotBranch(HabitatId, i);
				int sub = HabitatController.GetHabitatSlotSubType(HabitatId,i);
				if (aux >= 0) { 
                    return i;
				}
                
            }
			return 0;
		}
	}
	public HabitatAxolotl[] axolots;

	void OnEnable () {
		DrawHabitat();
	}
	public void DrawHabitat() {
		for (int i = 0; i < TotalAxolotls; i++) {
			int aux = HabitatController.GetHabitatSlotBranch(HabitatId, i);
			int sub = HabitatController.GetHabitatSlotSubType(HabitatId,i);
			if (aux >= 0) {
				// Null entries in axolots are skipped, but the array must have at least
				// TotalAxolotls entries.
				if (axolots[i] != null) {
					axolots[i].Show(aux,sub);
				}
			} else {
				if (axolots[i] != null) {
					axolots[i].Hide();
				}
			}
		}
	}

	public Transform BGParent;

	public void SetHabitatLevel(int LevelID)
	{
		// An out-of-range level is ignored and nothing is saved.
		if (LevelID >= LevelPairs.Length)
			return;

		for (int j = 0; j < LevelPairs.Length; j++) {
			for (int i = 0; i < LevelPairs[j].pairs.Length; i++) {
				if (j == LevelID) {
					LevelPairs[j].EnableLevelObjects(i);
				}else {
					LevelPairs[j].DisableLevelObjects (i);
				}
			}
		}
		level = LevelID;
	}
}

[System.Serializable]
public class HabitatLevelList
{
	public HabitatLevelPairs[] pairs;
	
	public void EnableLevelObjects (int id) {
		// The first object's activeInHierarchy stands for the whole group, so a group already in
		// the wanted state is left untouched.
		if (pairs [id].LevelObjects.Length == 0 || pairs[id].LevelObjects[0].activeInHierarchy)
		{
			return;
		}
		for (int i = 0; i < pairs [id].LevelObjects.Length; i++) {
			pairs [id].LevelObjects [i].SetActive (true);
		}
	}
	public void DisableLevelObjects (int id) {
		if (pairs [id].LevelObjects.Length == 0 || !pairs[id].LevelObjects[0].activeInHierarchy)
		{
			return;
		}
		for (int i = 0; i < pairs [id].LevelObjects.Length; i++) {
			pairs [id].LevelObjects [i].SetActive (false);
		}
	}
}

[System.Serializable]
public class HabitatLevelPairs
{
	public GameObject[] LevelObjects;
}
