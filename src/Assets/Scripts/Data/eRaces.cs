/*
 * Fourteen races numbered 0 to 13, so inserting one renumbers the later values.
 */
using UnityEngine;

public enum eRaces
{
    Simple,
    Clown,
    Draco,
    Dessert,
    Fruit,
    Gem,
    Lagoon,
    Marine,
    Plant,
    Zappy,
    Toon,
    Toxic,
    Abismal,
    Royal
}
