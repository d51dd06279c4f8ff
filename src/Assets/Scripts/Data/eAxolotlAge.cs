/*
 * Axolotl life stages, numbered 0 to 4 in declaration order.
 */
using UnityEngine;

public enum eAxolotlAge
{
    EGG,
    BABY,
    CHILD,
    ADULT,
    FREE
}
