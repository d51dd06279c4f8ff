/*
 * Shows exactly one habitat object at a time, the one whose array index equals the chosen id, and
 * remembers that id.
 */
using UnityEngine;

public class HabitatUI : MonoBehaviour
{
    public int CurrentHabitatID;
    public GameObject[] habitats;

    public void SetHabitat(int id)
    {
        CurrentHabitatID = id;
        for (int i = 0; i < habitats.Length; i++)
            habitats[i].SetActive(i == id);
    }
}
