/*
 * Reward kinds for promotions, where GEMS is 0 and COINS is 1.
 */
namespace RensaVia.NetPromo {
	public enum eRewardType
	{
		GEMS,
		COINS
	}
}
