/*
 * Shows one egg group in a market slot. An unlocked group gets its own sprite at full colour; a
 * locked one gets the shared locked egg sprite, tinted with LockedColor, with the lock icon on.
 */
using UnityEngine;
using UnityEngine.UI;

public class EggsGroupMarketSlot : MonoBehaviour
{
    public int GroupID;
    public Image eggGroupRenderer;
    public GameObject Lock;
    public eRaces EggGroup { get { return (eRaces)GroupID; } }
    public Color LockedColor;
    public Sprite LockedEgg;


    public void DrawEggGroup()
    {
        if (EggsGroupDataManager.isEggUnlocked(EggGroup))
        {
            eggGroupRenderer.sprite = EggsGroupDataManager.GetSprite(EggGroup);
            Lock.SetActive(false);
            eggGroupRenderer.color = Color.white;
        }
        else
        {
            eggGroupRenderer.sprite = LockedEgg;
            Lock.SetActive(true);
            eggGroupRenderer.color = LockedColor;
        }
    }
}
