// Stand-in for the Aldenia Java SDK on Android (com.aldenia.sdk.AldeniaSDK) and the game's rank
// server behind it. The board is held in memory: this device's player plus the players that a run
// adds to it. Its billing (pay, buy) answers unpaid and charges nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace com.aldenia.sdk
{
	public class AldeniaSDK
	{
		public class Player { public string uid; public string nickname; public int score; }

		public const string deviceUid = "device";
		public static List<Player> board = new List<Player>();
		public static string lastAnswer;

		// Keeps the player's best.
		public static void addRankData(int score)
		{
			Player me = board.Find(p => p.uid == deviceUid);
			if (me == null) board.Add(me = new Player { uid = deviceUid, nickname = "me" });
			me.score = Math.Max(me.score, score);
		}

		// The top RankManager.MaxRank players, this player's rank (false when it has none), the
		// number of players and the seconds until the board resets at midnight.
		public static string getGameRank()
		{
			int maxRank = (int)Type.GetType("RankManager, Assembly-CSharp").GetField("MaxRank").GetValue(null);
			List<Player> ranked = board.OrderByDescending(p => p.score).ToList();
			int mine = ranked.FindIndex(p => p.uid == deviceUid);
			var data = new
			{
				time = (int)(DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds,
				count = board.Count,
				images = "",
				myrank = mine < 0 ? (object)false : new { score = ranked[mine].score, rank = mine + 1 },
				rank = ranked.Take(maxRank).Select((p, i) => new { uid = p.uid, nickname = p.nickname, score = p.score, rank = i + 1 })
			};
			return JsonSerializer.Serialize(new { status = 1, data = data });
		}

		// "<percent of the other players below score>%_<points behind the first of them>".
		public static string getBeatRat(int score)
		{
			List<Player> others = board.FindAll(p => p.uid != deviceUid);
			int percent = others.Count == 0 ? 100 : others.Count(p => p.score < score) * 100 / others.Count;
			return percent + "%_" + (others.Select(p => p.score).DefaultIfEmpty(score).Max() - score);
		}

		public static void pay(int cash, int number, string props, int source) { Answer("pay " + props); }

		public static void buy(string name, int number, string coinType, int coin) { Answer("buy " + name); }

		static void Answer(string order)
		{
			lastAnswer = order + ": unpaid";
			UnityEngine.Debug.Log(lastAnswer);
		}
	}
}
