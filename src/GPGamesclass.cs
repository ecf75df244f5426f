/// <summary>
/// Kept apart from GPGSIds. A name such as leaderboard_one_way_score can hold a different id
/// in each class, so the class a caller references decides which id is sent to Play Games.
/// </summary>
public static class GPGamesclass{
	/*
	 * change this string out for the string you get from your google store console
	 */
	public const string leaderboard_one_way_score = "LEADERBOARD_ONE_WAY_ID";
	
	/*
	 * change this string out for the string you get from your google store console
	 */
	public const string leaderboard_timed_score = "LEADERBOARD_TIMED_ID";
	
	/*
	 * change this string out for the string you get from your google store console
	 */
	public const string achievement_a1 = "ACHIEVEMENT_A1_ID";
	
	/*
	 * change this string out for the string you get from your google store console
	 */
	public const string achievement_a2 = "ACHIEVEMENT_A2_ID";
	
	/*
	 * change this string out for the string you get from your google store console
	 */
	public const string achievement_a3 = "ACHIEVEMENT_A3_ID";
	
	/*
	 * change this string out for the string you get from your google store console
	 */
	public const string achievement_a4 = "ACHIEVEMENT_A4_ID";
	
	/*
	 * change this string out for the string you get from your google store console
	 */
	public const string achievement_a5 = "ACHIEVEMENT_A5_ID";
	
	/*
	 * change this string out for the string you get from your google store console
	 */
	public const string leaderboard_oncoming_traffic_score = "LEADERBOARD_ONCOMING_TRAFFIC_ID";


}
