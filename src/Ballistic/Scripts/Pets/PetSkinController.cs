/*
 * Sets the pet's scale and its egg, body, gill and hat sprites and materials for its current age
 * each time the object is enabled. Age comes from ExperienceBehaviour.currentAge, the skin from
 * Skinner.instance's current axolotl, and the hat from HatsDataManager's hat 0. Baby and child use
 * the per-age sprite arrays, matched to the body and gills renderers by index, and tint them with
 * the axolotl's color material. Adult switches to defaultMaterial and takes head, tail, body, limb
 * and gill sprites from the axolotl itself.
 */
using UnityEngine;

public class PetSkinController : MonoBehaviour
{
    public SpriteRenderer[] body;

    public SpriteRenderer[] gills;

    [HideInInspector]
    public SpriteRenderer[] pattern;

    [HideInInspector]
    public SpriteRenderer[] marks;

    public Sprite[] babyBody;

    public Sprite[] childBody;

    public Sprite[] babyGills;

    public Sprite[] childGills;

    public Material defaultMaterial;

    public SpriteRenderer egg;

    public SpriteRenderer hat;

    /// <summary>
    /// Indexed by (int)currentAge, so any age whose int value is 5 or more throws
    /// IndexOutOfRangeException. The last two entries both give full size.
    /// </summary>
    private Vector3[] ageScales = new Vector3[]
    {
        new Vector3(0.5f,0.5f,0.5f),
        new Vector3(0.65f,0.65f,0.65f),
        new Vector3(0.8f,0.8f,0.8f),
        new Vector3(1,1,1),
        new Vector3(1,1,1)
    };

    private void OnEnable()
    {
        // Scales the parent transform, not this one, so this object must have a parent. For
        // example, an age value of 1 sets the parent to 0.65 on every axis.
        transform.parent.localScale = ageScales[(int)ExperienceBehaviour.currentAge];

        switch (ExperienceBehaviour.currentAge)
        {
            case eAxolotlAge.EGG:
                // Only egg is null-checked; hat is used in every age case and must be assigned.
                if (egg != null)
                {
                    egg.sprite = Skinner.instance.GetCurrentAxolotl().egg;
                }
                hat.sprite = Skinner.instance.emptySprite;
                break;
            case eAxolotlAge.BABY:
                // Baby: renderer i gets babyBody[i] and babyGills[i] below, so those arrays need
                // at least as many entries as body and gills.
                for (int i = 0; i < body.Length; i++)
                {
                    body[i].material = Skinner.instance.GetCurrentAxolotl().colorMaterial;
                }
                for (int i = 0; i < gills.Length; i++)
                {
                    gills[i].material = Skinner.instance.GetCurrentAxolotl().colorMaterial;
                    
                }
                // Hat 0 gives a negative value when no hat is equipped; the empty sprite clears
                // any hat left from a previous enable.
                if (HatsDataManager.GetCurrentHat(0) >= 0)
                {
                    hat.sprite = HatsDataManager.GetSprite(HatsDataManager.GetCurrentHat(0));
                }
                else
                {
                    hat.sprite = Skinner.instance.emptySprite;
                }

                for (int i = 0; i < body.Length; i++)
                {
                    body[i].sprite = babyBody[i];
                }
                for (int i = 0; i < gills.Length; i++)
                {
                    gills[i].sprite = babyGills[i];
                }
                break;
            case eAxolotlAge.CHILD:
                for (int i = 0; i < body.Length; i++)
                {
                    body[i].material = Skinner.instance.GetCurrentAxolotl().colorMaterial;
                }
                for (int i = 0; i < gills.Length; i++)
                {
                    gills[i].material = Skinner.instance.GetCurrentAxolotl().colorMaterial;
                }
                if (HatsDataManager.GetCurrentHat(0) >= 0)
                {
                    hat.sprite = HatsDataManager.GetSprite(HatsDataManager.GetCurrentHat(0));
                }
                else
                {
                    hat.sprite = Skinner.instance.emptySprite;
                }
                // Child works like baby but takes childBody and childGills, so those arrays must
                // also be at least as long as the renderer arrays.
                for (int i = 0; i < body.Length; i++)
                {
                    body[i].sprite = childBody[i];
                }
                for (int i = 0; i < gills.Length; i++)
                {
                    gills[i].sprite = childGills[i];
                } 
                break;
            // Adult needs at least seven body renderers in a fixed order: head, tail, body, then
            // four limbs that all share one limb sprite.
            case eAxolotlAge.ADULT:
                for (int i = 0; i < body.Length; i++)
                {
                    body[i].material = defaultMaterial;
                }
                for (int i = 0; i < gills.Length; i++)
                {
                    // Every gill renderer gets the same mainGills sprite.
                    gills[i].sprite = Skinner.instance.GetCurrentAxolotl().mainGills;
                    gills[i].material = defaultMaterial;
                }
                
                // head
                body[0].sprite = Skinner.instance.GetCurrentAxolotl().head;
                // tail
                body[1].sprite = Skinner.instance.GetCurrentAxolotl().tail;
                // body
                body[2].sprite = Skinner.instance.GetCurrentAxolotl().body;
                // limbs
                body[3].sprite = Skinner.instance.GetCurrentAxolotl().limbs;
                body[4].sprite = Skinner.instance.GetCurrentAxolotl().limbs;
                body[5].sprite = Skinner.instance.GetCurrentAxolotl().limbs;
                body[6].sprite = Skinner.instance.GetCurrentAxolotl().limbs;

                if (HatsDataManager.GetCurrentHat(0) >= 0)
                {
                    hat.sprite = HatsDataManager.GetSprite(HatsDataManager.GetCurrentHat(0));
                }
                else
                {
                    hat.sprite = Skinner.instance.emptySprite;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Copies currentParts[i] onto body[i], so currentParts must be at least as long as body.
    /// </summary>
    private void ChangeBodyParts(Sprite[] currentParts)
    {
        for (int i = 0; i < body.Length; i++)
        {
            body[i].sprite = currentParts[i];
        }
    }

    private void OldCodeForSkinning()
    {
        transform.parent.localScale = ageScales[(int)ExperienceBehaviour.currentAge];
        // Looks up one material pair from the age and the axolotl identifier, then applies its
        // main material to every body, gill and mark renderer below.
        AxolMaterialPair axolMaterialPair = Skinner.instance.GetMaterial(ExperienceBehaviour.currentAge, AxolotlEvolution.GetAxolotlIdentifier());
        if (egg != null && ExperienceBehaviour.currentAge == eAxolotlAge.EGG)
        {
            egg.sprite = Skinner.instance.eggs[(int)AxolotlEvolution.GetAxolotlIdentifier()];
        }
        for (int i = 0; i < body.Length; i++)
        {
            body[i].material = axolMaterialPair.main;
        }
        for (int i = 0; i < gills.Length; i++)
        {
            gills[i].material = axolMaterialPair.main;
        }
        for (int i = 0; i < marks.Length; i++)
        {
            marks[i].material = axolMaterialPair.main;
        }
        if (ExperienceBehaviour.currentAge == eAxolotlAge.ADULT)
        {
            for (int j = 0; j < gills.Length; j++)
            {
                // The gill sprite and material both come from the adultGills entry chosen by the
                // saved gills ID.
                gills[j].sprite = Skinner.instance.adultGills[AxolotlSkinPrefs.GetGillsID()].gillsSprites;
                gills[j].material = Skinner.instance.adultGills[AxolotlSkinPrefs.GetGillsID()].gillsMaterials;
            }
            for (int k = 0; k < pattern.Length; k++)
            {
                // Pattern renderer k takes bodyParts[k] of the saved pattern, so that array must
                // be at least as long as pattern.
                pattern[k].sprite = Skinner.instance.adultPattern[AxolotlSkinPrefs.GetPatternID()].bodyParts[k];
                pattern[k].material = Skinner.instance.adultGills[AxolotlSkinPrefs.GetGillsID()].gillsMaterials;
            }
        }
    }
}
