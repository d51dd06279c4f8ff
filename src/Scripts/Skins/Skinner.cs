/*
 * Looks up axolotl types and their materials by identifier, age and color from serialized tables.
 * The instance is found in the scene on first use and cached. Lookups index arrays directly by
 * enum value, so the tables must follow enum order.
 */
using Google2u;
using UnityEngine;

[System.Serializable]
public class AxolMaterialPair
{
    public Material main;
    public int[] gillId;
    public int[] patternId;
}

[System.Serializable]
public class AxolAdultType
{
    [SerializeField] public AxolMaterialPair[] materials;
}

[System.Serializable]
public class AxolPattern
{
    [SerializeField] public Sprite[] bodyParts;
}

[System.Serializable]
public class AxolGills
{
    [SerializeField] public int gillID;

    public Sprite gillsSprites;
    public Material gillsMaterials;
}

public class Skinner : MonoBehaviour
{
    public static Skinner instance
    {
        get
        {
            // While no Skinner exists, FindObjectOfType runs again on every access, because null
            // is not cached.
            if (_instance == null)
            {
                _instance = FindObjectOfType<Skinner>();
            }

            return _instance;
        }
    }

    private static Skinner _instance;

    public static System.Action<int> NewSkinUnlocked;

    public AxolotlType[] axolotls;

    [SerializeField] private AxolMaterialPair[] babyPairs;
    [SerializeField] private AxolMaterialPair[] childPairs;
    [SerializeField] public AxolAdultType[] adultPairs;
    [SerializeField] public AxolPattern[] adultPattern;
    public AxolGills[] adultGills;

    public Sprite[] eggs;
    public Sprite[] eggEmoji;

    public Color[] axolotlSimplifiedColors;
    public Sprite emptySprite;
    public AxolotlType GetCurrentAxolotl()
    {
        for (int i = 0; i < axolotls.Length; i++)
        {
            // Matches the evolution identifier against iD and returns null when none matches.
            if ((int)AxolotlEvolution.GetAxolotlIdentifier() == axolotls[i].iD)
            {
                return axolotls[i];
            }
        }

        return null;
    }

    public AxolotlType GetSpecificAxolotl(eAxolType axolType)
    {
        for (int i = 0; i < axolotls.Length; i++)
        {
            if (axolotls[i].identifier == axolType)
            {
                return axolotls[i];
            }
        }
        return null;
    }

    public AxolMaterialPair GetMaterial(eAxolotlAge age, eAxolType color)
    {
        // Adults use the first material of their branch, and an age not listed falls back to the
        // baby table.
        switch (age)
        {
            case eAxolotlAge.BABY:
                return babyPairs[(int)color];
            case eAxolotlAge.CHILD:
                return childPairs[(int)color];
            case eAxolotlAge.ADULT:
                Debug.Log((int)color);
                return adultPairs[(int)color].materials[0];
        }
        return babyPairs[(int)color];
    }
    /// <summary>
    /// Branch selects the adult type and LocalID the variant within it; SerpentPath passes its
    /// stored PlayerPrefs indexes here.
    /// </summary>
    public AxolMaterialPair GetRawAdultMaterial(int Branch,int LocalID) {
        return adultPairs[Branch].materials[LocalID];
    }
    public Material GetColorlMaterial(eAxolType type)
    {
        return adultPairs[(int)type].materials[0].main;
    }

}
