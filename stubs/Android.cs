// Stand-in for Unity's bridge to Java on Android: AndroidJavaClass("a.b.C") stands for the Java
// class by calling the C# stand-in class whose full name is a.b.C in this library; an unknown name
// throws, as a missing Java class does. Below it, the stand-ins for the Java classes of Unity's
// player and the channel SDKs that the game calls.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		Type type;

		public AndroidJavaClass(string className)
		{
			type = typeof(AndroidJavaClass).Assembly.GetType(className);
			if (type == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
		}

		public void CallStatic(string methodName, params object[] args) { CallStatic<object>(methodName, args); }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)type.GetMethod(methodName).Invoke(null, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		public T GetStatic<T>(string fieldName) { return (T)type.GetField(fieldName).GetValue(null); }

		public override string ToString() { return type.FullName; }
	}
}

namespace com.unity3d.player
{
	// Unity's player: the activity that the channel SDKs are started with.
	public class UnityPlayer
	{
		public static UnityEngine.AndroidJavaObject currentActivity = new UnityEngine.AndroidJavaObject();
	}
}

namespace com.duoku.platform.demo.single
{
	// Baidu's channel SDK: its exit ends the game.
	public class MainActivity
	{
		public static void quitGame() { UnityEngine.Application.Quit(); }
	}
}

namespace com.wdj.sdk
{
	// Wandoujia's leaderboard: keeps the best score submitted and shows it in the log.
	public class API
	{
		public static UnityEngine.AndroidJavaObject activity;
		public static float best;

		public static void init(UnityEngine.AndroidJavaObject currentActivity) { activity = currentActivity; }

		public static void Submit(float score) { best = Math.Max(best, score); }

		public static void ShowRank() { UnityEngine.Debug.Log("Wandoujia rank: best " + best); }
	}
}
