/// <summary>
/// String constants for score-threshold achievements and per-mode leaderboards, referenced by name.
/// Being const, each use site compiles the value in, so code that reads a constant must be rebuilt
/// after its value changes.
/// </summary>
public static class GPGSIds {


    public const string achievement_1000_score = "CggIu9-EXAMPLE";

    public const string achievement_2000_score = "CggIu9-EXAMPLE";

    public const string leaderboard_two_way_traffic_score = "EXAMPLE";

    public const string achievement_3000_score = "CggIu9-EXAMPLE";

    public const string leaderboard_one_way_score = "EXAMPLE";

    public const string achievement_4000_score = "CggIu9-EXAMPLE";

    public const string achievement_5000_score = "CggIu9-EXAMPLE";

    public const string leaderboard_timed_mode_score = "EXAMPLE";

    public const string leaderboard_score = "CggIu9-EXAMPLE";
}
