// Stand-in for the Unity player on an Android device: the frame loop (Engine), Application, Debug
// (to the console), Screen and GUI.Button. The host (the start or a test) lays out the scene,
// queues clicks in GUI and runs frames; Application.Quit ends the loop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		public static bool quit;

		// Forgets the scene and starts the clock again.
		public static void Reset()
		{
			objects.Clear();
			destroyed.Clear();
			quit = false;
			Time.time = 0;
			Time.frameCount = 0;
		}

		public static void Run(float seconds)
		{
			float end = Time.time + seconds;
			while (!quit && Time.time < end) Frame();
		}

		// Start, Update, the coroutines, OnGUI, then what was destroyed goes.
		public static void Frame()
		{
			foreach (MonoBehaviour b in Live())
				if (b.enabled && !b.started) { b.started = true; b.Message("Start"); }
			foreach (MonoBehaviour b in Live())
				if (b.enabled) b.Message("Update");
			foreach (MonoBehaviour b in Live()) b.Resume();
			foreach (MonoBehaviour b in Live())
				if (b.enabled) b.Message("OnGUI");
			GUI.clickX = GUI.clickY = -1;
			foreach (GameObject g in destroyed.ToArray()) Object.DestroyImmediate(g);
			destroyed.Clear();
			Time.frameCount++;
			Time.time += Time.deltaTime;
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(b => b.gameObject.activeInHierarchy);
		}
	}

	public enum RuntimePlatform { Android = 11 }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Screen
	{
		public static int width = 800;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class GUI
	{
		// A click the host queued for the next OnGUI.
		public static float clickX = -1, clickY = -1;

		public static bool Button(Rect r, string text)
		{
			return clickX >= r.x && clickX < r.x + r.width && clickY >= r.y && clickY < r.y + r.height;
		}
	}
}
