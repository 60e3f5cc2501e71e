/// <summary>
/// Holds the coins, the ads flag and the one-based episode and level.
/// </summary>
public class UserPrefs {
	public static bool isIgnoreAds;
	public static int totalCoins;
	// One-based.
	public static int currentEpisode = 1, currentLevel = 1;
}
