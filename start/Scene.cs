// The start: plays the engine's part. It lays out the game's scene with every script that runs by
// itself (blank placeholders for the prefabs, panels, clips and audio), runs the frame loop for some
// seconds of game time or until Application.Quit, and prints the log.
using UnityEngine;
using RankServer = com.aldenia.sdk.AldeniaSDK;

public static class Scene
{
	public static void Build()
	{
		Engine.Reset();
		GameObject scene = new GameObject("Scene");
		scene.SetActive(false);

		GameObject managers = Add("Managers", scene);
		managers.AddComponent<AldeniaManager>();
		managers.AddComponent<PaymentManager>();
		managers.AddComponent<SDKManager>().type = SDKType.Baidu;
		managers.AddComponent<RankManager>();
		managers.AddComponent<LTUIInterface>();
		managers.AddComponent<RowingControl>();
		managers.AddComponent<AudioSource>();
		managers.AddComponent<MusicManager>().coinClip = new AudioClip { name = "coin" };
		managers.AddComponent<AssetManager>();

		GameObject ui = Add("UI", scene);
		ui.AddComponent<LTUIManager>();
		Add("RankPanel", ui).SetActive(false);
		Add("GameRunPanel", ui);

		SpawnManager spawnManager = Add("SpawnManager", scene).AddComponent<SpawnManager>();
		spawnManager.prefabs = new GameObject[17];
		for (int i = 0; i < spawnManager.prefabs.Length; i++)
		{
			spawnManager.prefabs[i] = new GameObject(i == 0 ? "Shikuai1" : "Prefab" + (i + 1));
			spawnManager.prefabs[i].SetActive(false);
		}

		GameObject frog = Add("Frog", scene);
		StartSceneFlog flog = frog.AddComponent<StartSceneFlog>();
		Animate(frog, "JumpFromWater", 1.2f);
		flog.ani = Animate(frog, "AwaitLocal", 2f);
		flog.child = Add("FrogBody", frog).transform;
		flog.child.localPosition = new Vector3(1.831609f, -1.529627f, -1.661295f);

		GameObject monkeyBody = Add("MonkeyBody", Add("Monkey", scene));
		monkeyBody.SetActive(false);
		monkeyBody.transform.parent.gameObject.AddComponent<StartSceneMonkey>().ani = Animate(monkeyBody, "fly", 1.5f);

		SplineController spline = Add("Spline", scene).AddComponent<SplineController>();
		spline.Duration = 4;
		foreach (Vector3 node in new[] { new Vector3(0, 0, 0), new Vector3(10, 0, 0), new Vector3(10, 0, 10), new Vector3(0, 0, 10) })
			Add("Node", spline.gameObject).transform.localPosition = node;
		Add("SplineRunner", scene).AddComponent<SplineRunTest>().splineCtrl = spline;

		Add("RankTest", scene).AddComponent<RankTest>().rankManger = managers.GetComponent<RankManager>();

		scene.SetActive(true);
	}

	static GameObject Add(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	// A blank clip of that name and length on the owner's Animation.
	static Animation Animate(GameObject owner, string clip, float length)
	{
		Animation animation = owner.GetComponent<Animation>() ?? owner.AddComponent<Animation>();
		animation.AddClip(new AnimationClip { name = clip, length = length }, clip);
		return animation;
	}

	// Runs ten seconds; two players are on the rank board and the RankTest button is clicked at 5 s.
	static void Main()
	{
		RankServer.board.Add(new RankServer.Player { uid = "1001", nickname = "player1", score = 5200 });
		RankServer.board.Add(new RankServer.Player { uid = "1002", nickname = "player2", score = 3100 });
		Build();
		Engine.Frame();
		SDKInstance sdk = SDKManager.instance.sdkInstance;
		Debug.Log("Channel SDK: " + sdk.GetType().Name + " initialised with " + sdk.mJavaClass);
		Debug.Log("Day's records: score " + RankManager.instance.highestScore + ", distance " + RankManager.instance.highestDistance);
		for (int second = 1; second <= 10 && !Engine.quit; second++)
		{
			if (second == 5) GUI.clickX = GUI.clickY = 10;
			Engine.Run(1);
			Debug.Log(second + " s: SplineRunner at " + GameObject.Find("SplineRunner").transform.position);
		}
	}
}
