/*
 * Chest slot states with fixed values, so the default zero is Empty.
 */
using UnityEngine;

public enum eChestSlotState
{
    Empty = 0,
    Brewing = 1,
    Ready = 2,
    Locked = 3
}
