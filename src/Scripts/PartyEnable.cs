/*
 * Runs a paid party. EnableParty shows the button once stats are full. StartParty charges
 * partyCost coins, or opens the shop if unaffordable. On success it ends activities, locks the
 * camera and UI, centers the dancing pet and subtracts 50 stats. A coroutine then spawns party
 * experience once a second, seven times, before EndParty restores everything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PartyEnable : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it stays null until this object has started.
    /// </summary>
    public static PartyEnable instance;

    public GameObject partyButton;

    public Animator partyAnim;

    public float exp;

    public int partyCost;

    public PartyMusic partyMus;

    private void Start()
    {
        instance = this;
    }

    public GameObject tapTutorial;

    private void OnEnable()
    {
        // The tutorial shows only before the first paid party sets the key, and only while the
        // path total is 3 or less.
        if (!PlayerPrefs.HasKey("FirstTimeParty") && SerpentPath.GetTotalPath() <= 3)
        {
            tapTutorial.SetActive(true);
        }
        else
        {
            tapTutorial.SetActive(false);
        }
    }

    public void EnableParty()
    {
        if (AxolotlStats.CheckFullStats())
        {
            partyButton.SetActive(true);
        }
    }

    public void StartParty()
    {
        if (CanPurchaseParty())
        {
            PlayerPrefs.SetInt("FirstTimeParty", 1);
            tapTutorial.SetActive(false);

            CancelActivities();

            partyMus.PlayPartyMusic();
            partyAnim.SetTrigger("Enter");

            CameraDrag.Locked = true;
            CanvasManager.instance.EnableActivitiesUI(false);
            CanvasManager.instance.InteractableButtons(false);
            CanvasManager.instance.mainUI.SetActive(false);
            Pearltle.canOpen = false;

            PetBehaviour.instance.CallCenterAxolotl(null);
            SpriteController.instance.ChangeAnimationTo("Dance", true);
            AxolotlStats.SubtractStatsValue(50);
            StartCoroutine(PartyStickerPopper());
        }
        else
        {
            CanvasManager.instance.OpenShop();
        }
    }

    private void CancelActivities()
    {
        MinigameBubble.instance.FinishGame();
        HungerBehaviour.instance.Finish();
        CleanBehaviour.instance.Finish();
        LoveBehaviour.instance.Finish();
    }

    /// <summary>
    /// Deducts the coins as a side effect, so each call that returns true has already charged the
    /// player.
    /// </summary>
    private bool CanPurchaseParty()
    {
        if (Inventory.CanUseCoins(partyCost))
        {
            Inventory.PurchaseWithCoins(partyCost);
            return true;
        }
        return false;
    }

    private IEnumerator PartyStickerPopper()
    {
        int count = 0;

        // Seven spawns with a 1 s wait after each, so EndParty runs about 7 s after the party
        // starts.
        while (count < 7)
        {
            ParticleManager.instance.SpawnExperiencePartyMode(this.exp);
            count++;
            yield return new WaitForSeconds(1f);
        }

        EndParty();
        StopCoroutine(PartyStickerPopper());
    }

    public void EndParty()
    {
        CameraDrag.Locked = false;
        CanvasManager.instance.InteractableButtons(true);
        // EndParty turns the book button back on itself, beyond what InteractableButtons(true)
        // restores.
        CanvasManager.instance.realBookButton.interactable = true;
        CanvasManager.instance.EnableActivitiesUI(true);
        CanvasManager.instance.mainUI.SetActive(true);
        Pearltle.canOpen = true;
        partyAnim.SetTrigger("Exit");
        SpriteController.instance.ChangeAnimationTo("Dance", false);
        PetBehaviour.instance.ResumeMoving();
    }
}
