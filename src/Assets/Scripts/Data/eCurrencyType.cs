/*
 * Currency kinds numbered 0 to 3, so the default zero is coin.
 */
using UnityEngine;

public enum eCurrencyType
{
    coin,
    gem,
    fiat,
    free
}
