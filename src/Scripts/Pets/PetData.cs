/*
 * Asset type holding one pet's stat numbers and face sprite arrays. petHunger is static, so one
 * delegate is shared by every asset.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Pet", menuName = "Datas", order = 1)]
public class PetData : ScriptableObject
{
    public int iD;

    public int hunger;

    public static Hunger petHunger;

    public int fun;

    public int sleepy;

    public int exp;

    public int lvl;

    public Sprite[] eyesSprites;

    public Sprite[] mouthSprites;

    public int overallNeeds;

    public delegate void Hunger();
}
