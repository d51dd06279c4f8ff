/*
 * Adds each given amount to a travel energy integer kept in PlayerPrefs under one fixed key, and
 * Awake stores the latest instance statically.
 */
using UnityEngine;

public class TravelBehaviour : MonoBehaviour
{
    public static TravelBehaviour instance;

    private string travelEnergyKey = "TRAVEL_ENERGY_";

    void Awake()
    {
        instance = this;
    }

    public void AddTravelEnergy(int value)
    {
        PlayerPrefs.SetInt(travelEnergyKey, PlayerPrefs.GetInt(travelEnergyKey) + value);
    }
}
