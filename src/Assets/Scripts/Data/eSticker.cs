/*
 * Three sticker kinds, numbered 0 to 2 in declaration order.
 */
using UnityEngine;

public enum eSticker {
    Experience, Coin, Map
}
