// Stand-in for the sign-in and leaderboard service: in memory. Authenticate signs in, ReportScore keeps the best
// score per board, LoadScores returns it.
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

	public interface IScore
	{
		long value { get; set; }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			internal void Reset() { authenticated = false; }

			/// <summary>
			/// Always succeeds and answers at once; in Unity the active social platform decides.
			/// </summary>
			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				callback(true);
			}
		}

		class Score : IScore
		{
			public long value { get; set; }
		}

		static readonly LocalUser s_User = new LocalUser();
		static readonly Dictionary<string, long> s_Best = new Dictionary<string, long>();

		internal static void Reset()
		{
			s_User.Reset();
			s_Best.Clear();
		}

		public static ILocalUser localUser { get { return s_User; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!s_User.authenticated)
			{
				if (callback != null) callback(false);
				return;
			}
			long best;
			if (!s_Best.TryGetValue(board, out best) || score > best)
			{
				s_Best[board] = score;
			}
			if (callback != null) callback(true);
		}

		public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			long best;
			if (s_User.authenticated && s_Best.TryGetValue(leaderboardID, out best))
			{
				callback(new IScore[] { new Score { value = best } });
			}
			else
			{
				callback(new IScore[0]);
			}
		}

		/// <summary>
		/// Only logs here, where Unity asks the active platform to show its leaderboard.
		/// </summary>
		public static void ShowLeaderboardUI() { Debug.Log("Social.ShowLeaderboardUI"); }
	}
}
