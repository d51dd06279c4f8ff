/*
 * Stores habitat unlocks and slot contents in PlayerPrefs. Each slot keeps a branch and a subtype
 * under keys built from the habitat and slot IDs. Both getters return -1 when a key is absent,
 * which marks the slot as empty.
 */
using UnityEngine;

public static class HabitatController {

	/// <summary>
	/// Slot counts for habitats 0..2. A HabitatID outside that range throws
	/// IndexOutOfRangeException wherever this array is indexed.
	/// </summary>
	private static int[] HabitatTotalAxols = new int[] { 1 , 3 ,12 };
	private static int TotalHabitats = 3;
	private static string BranchKey = "HABITAT_AXOLOTL_MAINBRANCH_";
	private static string SubTypeKey = "HABITAT_AXOLOTL_SUBTYPE_";

	public static int GetAvaiableHabitat () {
		for (int i = 0; i < TotalHabitats; i++) {
			if (!IsHabitatUnlocked(i)) {
				// Reaching habitat i unlocks it, so habitats unlock in order once every earlier
				// slot is filled. A result of -1 means all 16 slots (1+3+12) are taken.
				UnlockHabitat(i);
			}
			for (int j = 0; j < HabitatTotalAxols[i]; j++) {
				if (GetHabitatSlotBranch(i,j) < 0) {
					return i;
				}
			}
		}
		return -1;
	}

	public static int GetAvaiableSlot(int HabitatID) {
		for (int j = 0; j < HabitatTotalAxols[HabitatID]; j++) {
			if (GetHabitatSlotBranch(HabitatID,j) < 0) {
				return j;
			}
		}
		return -1;
	}

	public static bool IsHabitatUnlocked(int HabitatID) {
		if (HabitatID == 0) {
			return true;
		} else {
			return PlayerPrefs.HasKey ("HABITAT_" + HabitatID);
		}
	}
	public static void UnlockHabitat(int HabitatID) {
		PlayerPrefs.SetInt("HABITAT_" + HabitatID, 1);
	}

	public static void SetHabitatSlotBranch(int HabitatID, int SlotID, int AxolotlTypeID) {
		// Example key: HABITAT_AXOLOTL_MAINBRANCH_1_2 for habitat 1, slot 2.
		PlayerPrefs.SetInt (BranchKey + HabitatID + "_" + SlotID, AxolotlTypeID);
	}
	public static void SetHabitatSlotSubType(int HabitatID, int SlotID, int AxolotlTypeID) {
		PlayerPrefs.SetInt (SubTypeKey + HabitatID + "_" + SlotID, AxolotlTypeID);
	}

	public static int GetHabitatLength(int HabitatID) {
		return HabitatTotalAxols [HabitatID];
	}

	public static int GetHabitatSlotBranch(int HabitatID, int SlotID) {
		if (PlayerPrefs.HasKey (BranchKey + HabitatID + "_" + SlotID)) {
			return PlayerPrefs.GetInt(BranchKey + HabitatID + "_" + SlotID);
		} else {
			return -1;
		}
	}
	public static int GetHabitatSlotSubType(int HabitatID, int SlotID) {
		if (PlayerPrefs.HasKey (SubTypeKey + HabitatID + "_" + SlotID)) {
			return PlayerPrefs.GetInt(SubTypeKey + HabitatID + "_" + SlotID);
		} else {
			return -1;
		}
	}
}
