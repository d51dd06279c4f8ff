/*
 * Eight swipe directions with fixed values 0 to 7, clockwise from Up.
 */
using UnityEngine;

public enum eSwipeDirection
{
    Up = 0,
    UpRight = 1,
    Right = 2,
    RightDown = 3,
    Down = 4,
    DownLeft = 5,
    Left = 6,
    LeftUp = 7
}
