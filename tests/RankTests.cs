/*
 * Tests RankManager's daily bests and its exchange with the rank server, whose board each test
 * fills through the RankServer alias. The bests live in PlayerPrefs, encoded with MD5Code. They
 * are tied to the day stored under highestScoreDay, and the first frame loads them. Death messages
 * depend on internet reachability and on the server's reply or its absence.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using RankServer = com.aldenia.sdk.AldeniaSDK;

public class RankTests : SceneTest
{
	RankManager rank { get { return RankManager.instance; } }

	[Fact]
	public void DailyRecordsAreReadSavedEncodedAndResetOnANewDay()
	{
		// The records are stamped with today's day, so the first frame loads them rather than
		// resetting them.
		PlayerPrefs.SetInt("highestScoreDay", DateTime.Now.Day);
		PlayerPrefs.SetString("highestScore", MD5Code.Encode("500"));
		PlayerPrefs.SetString("highestDistance", MD5Code.Encode("70"));
		Engine.Frame();
		Assert.Equal(500, rank.highestScore);
		Assert.Equal(70, rank.highestDistance);

		// Saving returns true only when the value beats the stored best.
		Assert.False(rank.SaveScore(400));
		Assert.True(rank.SaveScore(600));
		Assert.False(rank.SaveDistance(60));
		Assert.True(rank.SaveDistance(80));
		Assert.Equal(600, rank.highestScore);
		Assert.NotEqual("600", PlayerPrefs.GetString("highestScore"));
		Assert.Equal("600", MD5Code.Decode(PlayerPrefs.GetString("highestScore")));

		// For any day from 1 to 31, Day % 28 + 1 differs from today (28 gives 1, 31 gives 4). The
		// rebuilt scene therefore sees a stale day and resets both bests to 0.
		PlayerPrefs.SetInt("highestScoreDay", DateTime.Now.Day % 28 + 1);
		Scene.Build();
		Engine.Frame();
		Assert.Equal(0, rank.highestScore);
		Assert.Equal(0, rank.highestDistance);
	}

	[Fact]
	public void GameOverSubmitsOnlyARunEqualToTheDaysBest()
	{
		Engine.Frame();
		// Once 3000 is the day's best, a 2000 run sends nothing, while a 3000 run is submitted.
		rank.SaveScore(3000);
		rank.HandlePlayerScoreOnGameOver(2000);
		Assert.Empty(RankServer.board);
		rank.HandlePlayerScoreOnGameOver(3000);
		Assert.Equal(3000, RankServer.board.Single().score);
	}

	[Fact]
	public void DeathMessageIsOfflineEstimatedOrTheServersReply()
	{
		Engine.Frame();
		PlayerFlags run = RowingControl.instance.playerFlags;
		string text = null;
		RankManager.OnHandlePlayerScoreOnDieCallback show = t => text = t;

		// Offline, the run's 300 and 50 are still saved as the bests, and the fixed offline text
		// is shown.
		Application.internetReachability = NetworkReachability.NotReachable;
		run.runScore = 300;
		run.runDistance = 50;
		rank.HandlePlayerScoreOnDie(show);
		Assert.Equal("[000000]网络不通!\n无法获取您的排行信息！[-]", text);
		Assert.Equal(300, rank.highestScore);
		Assert.Equal(50, rank.highestDistance);

		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		// A run of 5000 against a board of 1000, 2000 and 9000 beats 2 of 3 players, shown as 66%.
		// It trails first place by 9000 − 5000 = 4000. Both figures are also saved to PlayerPrefs.
		AddPlayers(1000, 2000, 9000);
		run.runScore = 5000;
		run.runDistance = 800;
		rank.HandlePlayerScoreOnDie(show);
		Assert.Equal("[000000]你已经超过了全国[ff0000]66%[-]的玩家。\n距离第一名还差4000积分。", text);
		Assert.Equal(66, PlayerPrefs.GetInt("beat_percent"));
		Assert.Equal(4000, PlayerPrefs.GetInt("beat_leaveScore"));
		Assert.Equal(800, rank.highestDistance);

		run.runScore = 9500;
		rank.HandlePlayerScoreOnDie(show);
		Assert.Equal("[000000]恭喜你成功打败全国[ff0000]所有玩家[-]。\n成为第一名！", text);
		// An empty server reply falls back to the offline text.
		rank.onGotBeatOver("");
		Assert.Equal("[000000]网络不通!\n无法获取您的排行信息！[-]", text);

		// With stored beat values of 50 and 30000, a day's best of 20000 and a run of 12000, the
		// message must read 20.00%.
		PlayerPrefs.SetInt("beat_percent", 50);
		PlayerPrefs.SetInt("beat_leaveScore", 30000);
		rank.SaveScore(20000);
		run.runScore = 12000;
		rank.HandlePlayerScoreOnDie(show);
		Assert.Equal("[000000]恭喜你成功打败全国[ff0000]20.00%的玩家。", text);
	}

	[Fact]
	public void RankBoardIsFilledFromTheServerAndAnUnrankedPlayerSubmitsTheLocalBest()
	{
		Engine.Frame();
		AddPlayers(800, 300);
		rank.SaveScore(500);
		// Before any fetch, rank positions score 0.
		Assert.Equal(0, rank.getRankScore(1));

		int calls = 0;
		// The first fetch calls back once and fills the board in server order, with the player
		// unranked. userCount holds 2 and overTime is formatted as days, hours and minutes.
		rank.GetGameRank(() => calls++);
		Assert.Equal(1, calls);
		Assert.False(rank.mUserInfo.mySelf);
		Assert.Equal("2", rank.userCount);
		Assert.Matches(@"^\d+天\d+时\d+分$", rank.overTime);
		Assert.Equal(new[] { "800", "300" }, rank.rankUsersInfo.Select(u => u.score));
		Assert.Equal(800, rank.getRankScore(1));

		// The second fetch finds the player at rank 2 with the local best of 500.
		rank.GetGameRank(() => calls++);
		Assert.True(rank.mUserInfo.mySelf);
		Assert.Equal(2, rank.mUserInfo.rank);
		Assert.Equal(500, rank.getRankScore(2));
		// 90061 s splits into 86400 + 3600 + 60 + 1, which is shown as 1 day, 1 hour and 1 minute,
		// with the seconds dropped.
		Assert.Equal("1天1时1分", rank.GetTimeFormatStr(90061));

		// An empty reply still invokes the callback, bringing the count to 3.
		rank.onGotRankInfo("");
		Assert.Equal(3, calls);
	}

	[Fact]
	public void RankTestButtonAsksForTheRankAndLogsIt()
	{
		AddPlayers(700);
		Engine.Frame();
		// A click at (10, 50) lands on the rank test button. The resulting rank line is written to
		// the log.
		GUI.clickX = 10;
		GUI.clickY = 50;
		Engine.Frame();
		Assert.Contains("Rank: myrank 0 score , 1 ranked of 1, ends in ", log.ToString());
	}
}
