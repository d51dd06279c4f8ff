/*
 * Chest kinds with fixed values 0 to 2, so the default is Normal.
 */
using UnityEngine;

public enum eChestTypes
{
    Normal = 0,
    Child = 1,
    Adult = 2
}
