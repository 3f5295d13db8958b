using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using RankServer = com.aldenia.sdk.AldeniaSDK;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test lays out the game's scene afresh, online, with no saved records and an empty rank board,
// and reads what the scripts log.
public abstract class SceneTest
{
	protected StringWriter log = new StringWriter();

	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		RankServer.board.Clear();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Console.SetOut(log);
		Scene.Build();
	}

	protected static void AddPlayers(params int[] scores)
	{
		foreach (int score in scores)
			RankServer.board.Add(new RankServer.Player { uid = "u" + score, nickname = "p" + score, score = score });
	}

	// What the editor does for a [ContextMenu] item.
	protected static void ContextMenu(MonoBehaviour script, string item)
	{
		script.GetType().GetMethod(item, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(script, null);
	}
}

// Stands on a panel and notes the messages it gets.
public class PanelProbe : MonoBehaviour
{
	public List<string> got = new List<string>();
	void PlayBoxAni() { got.Add("PlayBoxAni"); }
	void PlayBingGanAni(int count) { got.Add("PlayBingGanAni " + count); }
	void ShowGold50(GameObject from) { got.Add("ShowGold50 " + from.name); }
}
