/// <summary>
/// Shared run values; GemsToSpend copies PlayerData.Gems once, when the type initializes.
/// </summary>
public static class GameData
{
	public static int CoinsToSpend;
	public static int GemsToSpend = PlayerData.Gems;
	public static bool JustShownAd;
}
