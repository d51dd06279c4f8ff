/*
 * Reward kinds numbered 0 to 3, so the default zero is none.
 */
using UnityEngine;

[SerializeField]
public enum e_TypeOfReward
{
  none, give50Coins, getCatBack, getotherReward
}
