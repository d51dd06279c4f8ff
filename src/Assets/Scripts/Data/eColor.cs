/*
 * Nine colors, numbered 0 to 8, so the default value is Blue.
 */
using UnityEngine;

public enum eColor
{
    Blue,
    Brown,
    Green,
    Orange,
    Pink,
    Purple,
    Red,
    Teal,
    Yellow
}
