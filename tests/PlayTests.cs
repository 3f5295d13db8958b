/*
 * Checks gameplay scripts in the freshly built scene by advancing the engine clock, then reading
 * transforms, animation state, messages sent to the run panel and the captured console log. The
 * constructor runs after SceneTest's, so the scene already exists when a PanelProbe is attached to
 * the run panel. Each test then compares that probe's message list in order.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest
{
	/// <summary>
	/// Collects every message the scripts send to the run panel, in arrival order, so assertions
	/// can match the exact sequence.
	/// </summary>
	PanelProbe runPanel;

	public PlayTests()
	{
		runPanel = LTUIManager.instance.GetPanel("GameRunPanel").AddComponent<PanelProbe>();
	}

	[Fact]
	public void TresureBoxBobsAndSpinsWhileVisibleAndOnTouchAddsABoxAnd100()
	{
		GameObject boxObject = new GameObject("box");
		TresureBox box = boxObject.AddComponent<TresureBox>();
		// Runs the private GetCurve context-menu method the way the editor would. This happens
		// before Init, and the box starts at y=2, so the bob window below is 2 ± 0.15.
		ContextMenu(box, "GetCurve");
		boxObject.transform.localPosition = new Vector3(0, 2, 0);
		box.Init();
		// The first 0.2 s lets the motion start. Over the second 0.2 s, both the position and the
		// rotation must change.
		Engine.Run(0.2f);
		Vector3 before = boxObject.transform.localPosition;
		Quaternion turned = boxObject.transform.rotation;
		Engine.Run(0.2f);
		Assert.NotEqual(before, boxObject.transform.localPosition);
		Assert.InRange(boxObject.transform.localPosition.y, 1.85f, 2.15f);
		Assert.NotEqual(turned.w, boxObject.transform.rotation.w);

		// While invisible, a further 0.2 s must leave the position untouched. Becoming visible
		// again must leave the component enabled.
		boxObject.SendMessage("OnBecameInvisible");
		before = boxObject.transform.localPosition;
		Engine.Run(0.2f);
		Assert.Equal(before, boxObject.transform.localPosition);
		boxObject.SendMessage("OnBecameVisible");
		Assert.True(box.enabled);

		int boxes = ItemDropMgr.boxCount;
		// A starting score of 50 plus the touch bonus of 100 gives the expected 150. The box count
		// rises by one and the box deactivates.
		RowingControl.instance.playerFlags.runScore = 50;
		boxObject.SendMessage("OnTriggerEnter", new Collider());
		Assert.Equal(boxes + 1, ItemDropMgr.boxCount);
		Assert.Equal(150, RowingControl.instance.playerFlags.runScore);
		Assert.False(boxObject.activeSelf);
		Assert.Equal(new[] { "PlayBoxAni" }, runPanel.got);
	}

	[Fact]
	public void XueGaoHidesPlaysTheCoinAndTellsTheRunPanel()
	{
		GameObject treat = new GameObject("XueGao");
		treat.AddComponent<XueGao>();
		treat.SendMessage("OnTriggerEnter", new Collider());
		Assert.False(treat.activeSelf);
		// Order matters here: the count message comes before the gold message, which carries the
		// touched object's name.
		Assert.Equal(new[] { "PlayBingGanAni 3", "ShowGold50 XueGao" }, runPanel.got);
		Assert.Contains("Managers plays coin", log.ToString());
	}

	[Fact]
	public void FrogJumpsThenIdlesInALoopAndIsResetWhenDisabled()
	{
		GameObject frog = GameObject.Find("Frog");
		Animation ani = frog.GetComponent<Animation>();
		Transform body = frog.transform.Find("FrogBody");
		// At 1.1 s the jump clip plays with the body at the origin. By 1.3 s the idle clip has
		// taken over in a loop. Disabling the frog moves the body to a fixed local offset.
		Engine.Run(1.1f);
		Assert.True(ani.IsPlaying("JumpFromWater"));
		Assert.Equal(Vector3.zero, body.localPosition);
		Engine.Run(0.2f);
		Assert.True(ani.IsPlaying("AwaitLocal"));
		Assert.Equal(WrapMode.Loop, ani.wrapMode);

		frog.SetActive(false);
		Assert.Equal(new Vector3(1.831609f, -1.529627f, -1.661295f), body.localPosition);
	}

	[Fact]
	public void MonkeyFliesOnce2SecondsAfterEachShowing()
	{
		GameObject monkey = GameObject.Find("Monkey");
		Animation ani = monkey.transform.Find("MonkeyBody").gameObject.GetComponent<Animation>();
		// The body stays inactive until 2 s have passed. At 2.1 s it is shown and plays its clip
		// once.
		Engine.Run(1.9f);
		Assert.False(ani.gameObject.activeSelf);
		Engine.Run(0.2f);
		Assert.True(ani.gameObject.activeSelf);
		Assert.True(ani.IsPlaying("fly"));
		Assert.Equal(WrapMode.Once, ani.wrapMode);

		Engine.Run(0.5f);
		// Hiding and showing the monkey restarts the 2 s wait. At 1.9 s the log still holds one
		// fly, and 0.2 s later it holds a second.
		monkey.SetActive(false);
		monkey.SetActive(true);
		Engine.Run(1.9f);
		Assert.Single(Regex.Matches(log.ToString(), "MonkeyBody plays fly"));
		Engine.Run(0.2f);
		Assert.Equal(2, Regex.Matches(log.ToString(), "MonkeyBody plays fly").Count);
	}

	[Fact]
	public void SplineRunnerLoopsAlongTheSpline()
	{
		Transform runner = GameObject.Find("SplineRunner").transform;
		// Within 1 unit, the runner sits at the origin after one frame, at (10,0,0) after 1 s, at
		// (10,0,10) after 2 s, and at the origin again after 4 s.
		Engine.Frame();
		Assert.InRange((runner.position - Vector3.zero).magnitude, 0, 1);
		Engine.Run(1);
		Assert.InRange((runner.position - new Vector3(10, 0, 0)).magnitude, 0, 1);
		Engine.Run(1);
		Assert.InRange((runner.position - new Vector3(10, 0, 10)).magnitude, 0, 1);
		Engine.Run(2);
		Assert.InRange((runner.position - Vector3.zero).magnitude, 0, 1);
	}
}
