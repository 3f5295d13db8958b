// Stand-in for Unity's PlayerPrefs: the values are kept in PlayerPrefs.txt in the program's own
// folder, written at each change, so that records outlast a run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, object> values = Load();

		// One line a key: key, "i" or "s", value, split by tabs.
		static Dictionary<string, object> Load()
		{
			Dictionary<string, object> loaded = new Dictionary<string, object>();
			if (File.Exists(path))
				foreach (string[] f in File.ReadAllLines(path).Select(line => line.Split('\t')))
					loaded[f[0]] = f[1] == "i" ? int.Parse(f[2]) : f[2];
			return loaded;
		}

		static void Set(string key, object value)
		{
			values[key] = value;
			File.WriteAllLines(path, values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteAll()
		{
			values.Clear();
			File.Delete(path);
		}
	}
}
