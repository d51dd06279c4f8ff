/*
 * Holds the slots that EggsGroupMarket fills when this page is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class EggsGroupPage : MonoBehaviour {

	public EggsGroupMarketSlot[] slots;
}
