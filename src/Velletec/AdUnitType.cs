/*
 * Three ad unit kinds: Banner 0, Interstitial 1 and RewardVideo 2.
 */
namespace Velletec
{
	public enum AdUnitType
	{
		Banner,
		Interstitial,
		RewardVideo
	}
}
