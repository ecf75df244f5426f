// Sign-in stand-in for the Google Play Games plugin: activating makes it Social.Active, its local user is
// signed in at once, ReportScore keeps each board's best score and ShowLeaderboardUI prints that board.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform instance;
		public static bool DebugLogEnabled;
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		bool signedIn;

		public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) { instance = new PlayGamesPlatform(); }

		public static PlayGamesPlatform Activate()
		{
			if (instance == null) instance = new PlayGamesPlatform();
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			scores.TryGetValue(board, out long best);
			scores[board] = Math.Max(best, score);
			callback(true);
		}

		public void ShowLeaderboardUI(string board)
		{
			scores.TryGetValue(board, out long best);
			Console.WriteLine("[Play Games] leaderboard " + board + ": best " + best);
		}
	}
}
