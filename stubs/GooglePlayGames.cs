/*
 * Stand-in for the games-services sign-in and leaderboards (not the service itself): scores are
 * kept in memory, the best per board, and each call to show a screen is recorded.
 */
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.SavedGame { }

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		/// <summary>The boards whose screen was asked for, in order.</summary>
		public readonly List<string> LeaderboardsShown = new List<string>();
		public void ShowLeaderboardUI(string leaderboardId) { LeaderboardsShown.Add(leaderboardId); }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>The best score reported to each board.</summary>
		public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
		public static int AchievementsShown;

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if (!Scores.TryGetValue(board, out best) || score > best) Scores[board] = score;
			callback(true);
		}
		public static void ShowAchievementsUI() { AchievementsShown++; }
	}
}
