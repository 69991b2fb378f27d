// Stand-in for the Unity engine: saved preferences, input, time, physics queries and the application's state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Keys kept in memory; Save writes them all to a plain file that the next run reads back.</summary>
	public static class PlayerPrefs
	{
		internal static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs");
		internal static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] f = line.Split('\t', 3);
						if (f.Length < 3) continue;
						string text = Uri.UnescapeDataString(f[2]);
						values[Uri.UnescapeDataString(f[1])] = f[0] == "int" ? int.Parse(text, CultureInfo.InvariantCulture)
							: f[0] == "float" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
					}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

		public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

		public static void SetInt(string key, int value) => Values[key] = value;

		public static void SetFloat(string key, float value) => Values[key] = value;

		public static void SetString(string key, string value) => Values[key] = value;

		public static void DeleteAll() => Values.Clear();

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, Values.Select(p =>
				(p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Uri.EscapeDataString(p.Key) + "\t"
				+ Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	/// <summary>Input as the host sets it: the mouse, the tilt, the touches and the named axes.</summary>
	public static class Input
	{
		/// <summary>
		/// Only button 0 reads this, so buttons 1 and 2 are never down in this stub, unlike Unity,
		/// where each button reports its own presses.
		/// </summary>
		internal static bool mouseDown;

		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }
		public static Touch[] touches { get; set; } = new Touch[0];
		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];

		/// <summary>True during a click of the host's.</summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;

		internal static void Reset()
		{
			axes.Clear();
			mousePosition = acceleration = Vector3.zero;
			touches = new Touch[0];
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

		/// <summary>The nearest enabled collider box that the ray meets within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject go in StandIn.Objects())
			{
				Collider c = go.collider;
				if (c is null || !c.enabled || !go.activeInHierarchy) continue;
				Bounds b = c.bounds;
				float enter = 0, exit = float.PositiveInfinity;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] min = { b.center.x - b.extents.x, b.center.y - b.extents.y, b.center.z - b.extents.z };
				float[] max = { b.center.x + b.extents.x, b.center.y + b.extents.y, b.center.z + b.extents.z };
				for (int i = 0; i < 3 && enter <= exit; i++)
				{
					if (Math.Abs(d[i]) < 1e-9f)
					{
						if (o[i] < min[i] || o[i] > max[i]) exit = -1;
						continue;
					}
					float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter <= exit && enter <= nearest)
				{
					nearest = enter;
					// Only the collider is filled in, unlike Unity's RaycastHit, which also
					// carries the point, normal and distance of the hit.
					hitInfo = new RaycastHit { collider = c };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720, unlike Unity, which reports the actual screen or window size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public static class QualitySettings
	{
		static int level;

		public static int GetQualityLevel() => level;

		public static void SetQualityLevel(int index) => level = index;

		/// <summary>
		/// applyExpensiveChanges is ignored here, unlike Unity, which uses it to decide whether
		/// costly settings change at once.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum SystemLanguage { Chinese, English, French, Russian }

	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, LinuxPlayer }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>The level last asked for; no scene files exist, the host builds its objects.</summary>
		public static string loadedLevelName { get; private set; }

		/// <summary>Whether Quit was asked for.</summary>
		public static bool quitRequested { get; private set; }

		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate { get; set; } = -1;

		// This machine has no network.
		public static NetworkReachability internetReachability => NetworkReachability.NotReachable;

		// No build here is a genuine store build, so the check always refuses.
		public static bool genuine => false;

		public static void LoadLevel(string name) => loadedLevelName = name;

		public static void LoadLevelAdditive(string name) => loadedLevelName = name;

		/// <summary>
		/// Returns nothing here, where Unity returns an AsyncOperation.
		/// </summary>
		public static void LoadLevelAsync(string name) => loadedLevelName = name;

		public static void Quit() => quitRequested = true;

		internal static void Reset()
		{
			loadedLevelName = null;
			quitRequested = false;
			systemLanguage = SystemLanguage.English;
			platform = RuntimePlatform.LinuxPlayer;
			targetFrameRate = -1;
		}
	}
}

namespace Boo.Lang.Runtime
{
	/// <summary>Stand-in placeholder: scripts name this namespace of the Boo runtime and use nothing from it.</summary>
	public static class Placeholder { }
}
