/// <summary>
/// Holds shared static settings: the PlayerPrefs key names for unlock, star and coin progress, and
/// the counts of levels (35) and trains (10) that size the lock-image arrays.
/// </summary>
public class GlobalVariables
{
	// PlayerPrefs keys
	public static string sTotalUnlockedLevels = "TotalUnlockedLevels";
	public static string sTotalTrainsUnlocked = "TotalTrainsUnlocked";
	public static string sTotalStarsGained = "TotalStarsGained";
	public static string sTotalCoinsAvaliable = "TotalCoinsAvaliable";
	// the level's index is appended
	public static string sStarsGainedInEachLevel = "StarsGainedInEachLevel";

	public static int iTotalLevels = 35;
	public static int iTotalTrainsAvalaiable = 10;
}
