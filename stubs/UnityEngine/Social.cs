// Stand-in for Unity's Social API (sign-in and leaderboards of Game Center / Google Play): a local
// player who signs in at once, and boards kept in memory that keep each board's best score.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Console.WriteLine("Social: local player signed in");
				callback(true);
			}
		}

		static readonly Dictionary<string, long> boards = new Dictionary<string, long>();

		public static ILocalUser localUser { get; private set; } = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!boards.TryGetValue(board, out long best) || score > best) boards[board] = score;
			Console.WriteLine("Social: reported " + score + " to " + board);
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("Leaderboards:");
			foreach (KeyValuePair<string, long> board in boards) Console.WriteLine("  " + board.Key + ": " + board.Value);
		}

		internal static void Reset()
		{
			boards.Clear();
			localUser = new LocalUser();
		}
	}
}
