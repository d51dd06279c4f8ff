/*
 * Four axolotl stats, numbered 0 to 3 in declaration order.
 */
using UnityEngine;

public enum eAxolotlStat
{
    LOVE,
    SLEEP,
    FOOD,
    CLEAN
}
