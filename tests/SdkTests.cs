/*
 * Tests SDKManager, which builds an SDKInstance for its configured type on the first frame, and
 * the calls each instance handles: exit, showing the rank, score submission, pay and buy. The Java
 * class each instance wraps is checked through mJavaClass's string form. Scene.Build between the
 * two halves of a test gives a fresh manager.
 */
using UnityEngine;
using Xunit;
using RankServer = com.aldenia.sdk.AldeniaSDK;

public class SdkTests : SceneTest
{
	/// <summary>
	/// The type must be set before the frame that creates the instance, or the default type would
	/// be used.
	/// </summary>
	SDKInstance Start(SDKType type)
	{
		SDKManager.instance.type = type;
		Engine.Frame();
		return SDKManager.instance.sdkInstance;
	}

	/// <summary>
	/// The unlisted value 99 falls back to the base SDKInstance.
	/// </summary>
	[Theory]
	[InlineData(SDKType.Baidu, typeof(BaiduSDKInstance), "com.duoku.platform.demo.single.MainActivity")]
	[InlineData(SDKType.Qihoo, typeof(QihooSDKInstance), "com.aldenia.sdk.AldeniaSDK")]
	[InlineData(SDKType.WanDouJia, typeof(WandoujiaSDKInstance), "com.aldenia.sdk.AldeniaSDK")]
	[InlineData((SDKType)99, typeof(SDKInstance), "com.aldenia.sdk.AldeniaSDK")]
	public void ManagerMakesTheConfiguredInstanceAndInitsIt(SDKType type, System.Type made, string javaClass)
	{
		SDKInstance sdk = Start(type);
		Assert.Equal(made, sdk.GetType());
		Assert.Equal(javaClass, sdk.mJavaClass.ToString());
	}

	[Fact]
	public void BaiduExitsThroughItsJavaClassAndTheBaseThroughPayment()
	{
		// Exiting sets Engine.quit. Once it is set, running 5 more seconds leaves frameCount at 1.
		Start(SDKType.Baidu).ExitGame();
		Assert.True(Engine.quit);
		Assert.Contains("Use Baidu Exit.", log.ToString());

		Scene.Build();
		Start(SDKType.Qihoo).ExitGame();
		Assert.True(Engine.quit);
		Engine.Run(5);
		Assert.Equal(1, Time.frameCount);
	}

	[Fact]
	public void BaseShowsRankPanelAndWandoujiaShowsItsBoard()
	{
		// The base instance activates RankPanel.
		Start(SDKType.Baidu).ShowRank();
		Assert.True(LTUIManager.instance.GetPanel("RankPanel").activeSelf);

		Scene.Build();
		SDKInstance sdk = Start(SDKType.WanDouJia);
		sdk.ShowRank();
		// Showing the rank hands the current activity to the rank API and switches mJavaClass to
		// that API class.
		Assert.Same(com.unity3d.player.UnityPlayer.currentActivity, com.wdj.sdk.API.activity);
		Assert.Equal("com.wdj.sdk.API", sdk.mJavaClass.ToString());
		Assert.Contains("Wandoujia rank: best", log.ToString());
	}

	[Fact]
	public void BaseSubmitsToRankServerAndWandoujiaToItsApi()
	{
		// Base submission writes the score into the board entry keyed by the device uid.
		Start(SDKType.Baidu).SubmitScore(4200);
		Assert.Equal(4200, RankServer.board.Find(p => p.uid == RankServer.deviceUid).score);

		Scene.Build();
		Start(SDKType.WanDouJia).SubmitScore(987654);
		Assert.Equal(987654f, com.wdj.sdk.API.best);
	}

	[Fact]
	public void QihooForwardsPayAndBuyToBillingWhichAnswersUnpaid()
	{
		// Both calls are forwarded to billing, and lastAnswer records each one as unpaid.
		SDKInstance sdk = Start(SDKType.Qihoo);
		sdk.pay(6, 1, "coins");
		Assert.Equal("pay coins: unpaid", RankServer.lastAnswer);
		sdk.buy("boat", 1, "gold", 300);
		Assert.Equal("buy boat: unpaid", RankServer.lastAnswer);
	}
}
