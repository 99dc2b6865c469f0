/// <summary>
/// Holds the leaderboard id string as a compile-time constant.
/// </summary>
public class ConstantVal
{
	public const string LeaderboardId = "rollon_best_score";
}
