/*
 * Shows a path of nodes, one per axolotl added, and grants a random reward each time one is added.
 * The path count and each entry's color live in PlayerPrefs. AddAxolotlToPath writes the color at
 * the current count, and UnlockedPathRoutine grants a decoration, gems or coins and then
 * increments the count. DrawNodes colors the first count nodes. The exit button stays disabled
 * from the add until half a second after the reward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[System.Serializable]
public class SerpentRewardPair
{
    public SerpentPath.eSerpentReward type;
    public int normalValue;
    public int[] randomValues;
    public int value
    {
        get
        {
            // An empty randomValues falls back to normalValue. Otherwise one entry is picked
            // uniformly, since the integer Random.Range excludes its upper bound.
            if (randomValues.Length == 0) { return normalValue; }
            return randomValues[Random.Range(0, randomValues.Length)];
        }
    }
}

public class SerpentPath : MonoBehaviour
{
    private static string TotalPathKey = "SERPENTPATH_COUNT";

    public Sprite CoinSprite;
    public Sprite GemSprite;
    public ReleaseEvent releaser;
    public SerpentRewardPair[] rewards;
    public Image[] Nodes;

    public Sprite UsedSprite;
    public enum eSerpentReward
    {
        Decoration,
        Gold,
        None,
        Gem
    }
    public GameObject NewPieceShine;

    public BFDNewSticker NewItemScreen;
    private BFDNewSticker NewStickerScreen;


    public TextMeshProUGUI bfdTitle;
    public Button exitButton;
    public int TotalPaths { get { return rewards.Length; } }


    /// <summary>
    /// These are key prefixes suffixed with the entry index. Only FirstPathKey is written in this
    /// class, and PlayerPrefs.GetInt returns 0 for a missing key.
    /// </summary>
    string FirstPathKey = "SERPENTPATH_COLORA_";
    string SecondPathKey = "SERPENTPATH_COLORB_";

    private bool newAxolotl;

    public Texture[] backTextures;
    public Sprite[] backgroundSrpites;
    public RawImage backRawImage;
    public Image background;
    public TextMeshProUGUI titleText;
    public Color[] textColors;

    public void AddAxolotlToPath(eAxolType color)
    {


        newAxolotl = true;
        // Stored under the count before this add, so the first axolotl goes to index 0.
        PlayerPrefs.SetInt(FirstPathKey + GetTotalPath(), (int)color);
        int lastPath = 0;
        Debug.Log("Total paths after add: " + GetTotalPath());
        // Ends with lastPath equal to the count, capped at Nodes.Length - 1; for example, 5 nodes
        // and a count of 7 give 4.
        for (int i = 0; i < Nodes.Length; i++)
        {
            if(i  <= GetTotalPath()) {
                lastPath = i;
            }
        }
        
        StartCoroutine(UnlockedPathRoutine(lastPath));
        exitButton.interactable = false;
   
    }


    IEnumerator UnlockedPathRoutine(int lastPath)
    {
        AudioManager.instance.PlaySound(eSoundClips.decorationTransition);
        int randomChance = Random.Range(0, 100);

        // The first three entries get fixed rolls. A roll of 0 gives a decoration, or coins if all
        // decorations are owned; 65 gives coins; and 99 gives gems. Later entries roll 0 to 99.
        if (lastPath == 0)
            randomChance = 0;
        
          else if (lastPath == 1)
            randomChance = 65;

          else if (lastPath == 2)
            randomChance = 99;

        Debug.Log(randomChance);

        // Rolls of 60 or less give a decoration only while items remain locked. Otherwise they
        // fall through to coins, since only rolls of 90 or more give gems.
        if (!HabitatItemController.instance.GotAllItems() && randomChance <= 60)
        {
            bfdTitle.font = LanguageWizard.CurrentFont;
            bfdTitle.fontSharedMaterial = LanguageWizard.MaterialPack.GetMaterial(5);
            bfdTitle.UpdateText(LanguageWizard.GetGameText(Google2u.Game.rowIds.New_Decoration));

            background.sprite = backgroundSrpites[0];
            backRawImage.texture = backTextures[0];
            int rnd = HabitatItemController.instance.GetRandomLockedItem();

            // With no items owned yet, item 0 is forced.
            if (!HabitatItemController.instance.GotAnyItems())
                rnd = 0;
            NewItemScreen.Trigger(0, 0, HabitatItemController.instance.GetSprite(rnd, 0));
            HabitatItemController.instance.Unlock(rnd, 0);

            titleText.color = textColors[0];
        }

        else
         if (randomChance >= 90)

        {
            NewItemScreen.Trigger(0, 0, GemSprite);

            background.sprite = backgroundSrpites[3];
            backRawImage.texture = backTextures[3];
            bfdTitle.font = LanguageWizard.CurrentFont;
            bfdTitle.fontSharedMaterial = LanguageWizard.MaterialPack.GetMaterial(5);
            bfdTitle.UpdateText(LanguageWizard.GetGameText(Google2u.Game.rowIds.bonus_pearls));

            titleText.color = textColors[2];
            // Grants 1 to 3 gems, because the integer Random.Range excludes 4.
            Inventory.AddGem(UnityEngine.Random.Range(1, 4));
        }


        else
        {
            NewItemScreen.Trigger(0, 0, CoinSprite);

            background.sprite = backgroundSrpites[1];
            backRawImage.texture = backTextures[1];
            bfdTitle.font = LanguageWizard.CurrentFont;
            bfdTitle.fontSharedMaterial = LanguageWizard.MaterialPack.GetMaterial(5);
            bfdTitle.UpdateText(LanguageWizard.GetGameText(Google2u.Game.rowIds.bonus_coins));

            titleText.color = textColors[1];
            Inventory.AddCoins(100);
        }


        ExperienceBehaviour.instance.SetBabyStage();

        // The count is incremented only after the reward, so GetTotalPath earlier in this routine
        // still returns the count before the add.
        PlayerPrefs.SetInt(TotalPathKey, GetTotalPath() + 1);

        yield return new WaitForSeconds(0.5f);
        exitButton.interactable = true;
    }



    public SerpentRewardPair GetPathReward(int UnlockedPath) {
        // Returns null for indexes past the rewards array.
        if (UnlockedPath < TotalPaths) {
            return rewards[UnlockedPath];
        }
        return null;
    }

    public Material GetPathColor(int index)
    {
        return Skinner.instance.GetRawAdultMaterial(PlayerPrefs.GetInt(FirstPathKey + index), PlayerPrefs.GetInt(SecondPathKey + index)).main;
    }

    public static int GetTotalPath()
    {
        return PlayerPrefs.GetInt(TotalPathKey);
    }

    public void Open()
    {
        gameObject.SetActive(true);
        DrawNodes();
        exitButton.interactable = true;
    }
    Color EmptyColor = new Color(1, 1, 1, 0);
    public void DrawNodes(bool NewUnlock=false)
    {

        for (int i = 0; i < Nodes.Length; i++) {
            // Nodes below the stored count get that entry's adult material, and the rest are made
            // fully transparent.
            if (i < GetTotalPath())
            {




                Nodes[i].material = GetPathColor(i);
                Nodes[i].color = Color.white;
            }

            else
            {


                Nodes[i].color = EmptyColor;
            }

        }
    }
    public void CloseCodex() {

        // Only an add sets newAxolotl, so opening through Open and then closing never calls
        // DeactivateRelease.
        if(TutorialManager.OnMainTutorial)
            FirstTutorial.instance.PlayStep(eTutorialStep.SERPENT_REWARD_TUTORIAL);

        if (newAxolotl) {
            releaser.DeactivateRelease();
            newAxolotl = false;
            NewPieceShine.SetActive(false);
        }
    }

}
