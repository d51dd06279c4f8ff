/*
 * Plain data asset for a food item, creatable from the Unity asset menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "FoodData", menuName = "FoodDatas/Data", order = 0)]
public class FoodScriptableObj : ScriptableObject {
    public int id;
    public bool isPremium;
    public int price;
    public float feedAmmount;

}
