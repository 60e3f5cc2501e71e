public class Constants {
	public const int totalQuests = 20;
	public static bool isDiggingDone, ChallengeState;
	// Seconds per level, indexed [episode, level], both zero-based here.
	public static float[,] timePerLevel = { { 90, 100, 110, 120 }, { 100, 110, 120, 130 } };
}
