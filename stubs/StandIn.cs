// Stand-in for the Unity engine: the scene, the frame loop, messages, coroutines, Destroy and Instantiate,
// and the small host part (run frames, click a screen point, clear the scene, keep prefabs out of it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class StandIn
	{
		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int wakeFrame;
			public double wakeAt;
			public bool stopped;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static int frame;
		static double now;

		/// <summary>The file PlayerPrefs.Save writes and the next run reads; tests point it at a temporary file.</summary>
		public static string PrefsFile
		{
			get => PlayerPrefs.file;
			set { PlayerPrefs.file = value; PlayerPrefs.values = null; }
		}

		/// <summary>Runs frames of the given step: Start, FixedUpdate, Update, coroutines, LateUpdate, OnPreCull, then Destroy.</summary>
		public static void Run(int frames, float step)
		{
			for (int i = 0; i < frames; i++)
			{
				frame++;
				Time.deltaTime = step * Time.timeScale;
				now += Time.deltaTime;
				Time.time = (float)now;
				MonoBehaviour[] all = Behaviours();
				foreach (MonoBehaviour b in all)
					if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
				// FixedUpdate runs exactly once a frame with that frame's own step, unlike Unity,
				// which runs it at the fixed timestep zero or more times a frame.
				foreach (string name in new[] { "FixedUpdate", "Update" })
					foreach (MonoBehaviour b in all)
						if (b.started && Live(b)) Call(b, name);
				foreach (Routine r in routines.ToArray())
					if (!r.stopped && r.wakeFrame <= frame && now >= r.wakeAt - 1e-5) Step(r);
				routines.RemoveAll(r => r.stopped);
				foreach (MonoBehaviour b in all)
					if (b.started && Live(b)) Call(b, "LateUpdate");
				foreach (MonoBehaviour b in all)
					if (b.started && Live(b) && b.gameObject.camera is Camera c && c.enabled) Call(b, "OnPreCull");
				DestroyDoomed();
			}
		}

		/// <summary>Clicks a screen point: the topmost GUITexture hit, else the nearest collider under it, gets OnMouseDown then OnMouseUp.</summary>
		public static void Click(Vector2 point)
		{
			Input.mousePosition = point;
			Input.mouseDown = true;
			GameObject target = null;
			foreach (GameObject go in Objects())
			{
				GUITexture g = go.GetComponent<GUITexture>();
				if (g != null && g.enabled && go.activeInHierarchy && g.HitTest(point) && (target is null || go.transform.position.z >= target.transform.position.z))
					target = go;
			}
			if (target is null && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(point), out RaycastHit hit, float.PositiveInfinity))
				target = hit.collider.gameObject;
			if (target != null)
			{
				// Both messages arrive in this one call, unlike Unity, which sends OnMouseDown
				// when the button is pressed and OnMouseUp when it is released.
				Send(target, "OnMouseDown", null, false, false);
				Send(target, "OnMouseUp", null, false, false);
			}
			Input.mouseDown = false;
		}

		/// <summary>Empties the scene and resets time, input and the application's state; PlayerPrefs are left alone.</summary>
		public static void Clear()
		{
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			frame = 0;
			now = 0;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.Reset();
			Application.Reset();
			Physics.gravity = new Vector3(0, -9.81f, 0);
			QualitySettings.SetQualityLevel(0);
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}

		/// <summary>A new object kept out of the scene: it gets no callbacks until Instantiate copies it in.</summary>
		public static GameObject Prefab(string name) => new GameObject(name, false);

		internal static GameObject[] Objects() => objects.ToArray();

		internal static void AddToScene(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
		}

		static void RemoveFromScene(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) RemoveFromScene(child.gameObject);
		}

		static MonoBehaviour[] Behaviours() =>
			objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();

		static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		// Awake for every component of an object, and of its children, that has become active.
		internal static void Wake(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
				if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		internal static void ActivationChanged(GameObject go)
		{
			Transform parent = go.transform.parent;
			if (go.inScene && parent != null && !parent.gameObject.inScene) RemoveFromScene(go);
			// Activation here only sends Awake; no OnEnable or OnDisable is sent, unlike Unity,
			// which sends them as scripts become active or inactive.
			Wake(go);
			foreach (Routine r in routines)
				if (!r.owner.gameObject.activeInHierarchy) r.stopped = true;
		}

		static MethodInfo FindMethod(Type type, string name, bool hasValue)
		{
			if (methods.TryGetValue((type, name, hasValue), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && (found is null || found.GetParameters().Length == 1 != hasValue); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (found is null || m.GetParameters().Length == 1 == hasValue))
						found = m;
			return methods[(type, name, hasValue)] = found;
		}

		static void Call(MonoBehaviour b, string name)
		{
			MethodInfo m = FindMethod(b.GetType(), name, false);
			if (m != null) Invoke(b, m, null);
		}

		// The value goes as .NET reflection passes it: an int widens to a float, a float does not narrow to an int.
		static void Invoke(MonoBehaviour b, MethodInfo m, object value)
		{
			ParameterInfo[] parameters = m.GetParameters();
			object result;
			try
			{
				result = m.Invoke(b, parameters.Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			catch (ArgumentException)
			{
				Console.Error.WriteLine($"Failed to call function {m.Name} of class {b.GetType().Name}: a {value?.GetType().Name ?? "null"} is no {parameters[0].ParameterType.Name}");
				return;
			}
			if (result is IEnumerator routine) b.StartCoroutine(routine);
		}

		internal static void Send(GameObject go, string name, object value, bool hasValue, bool requireReceiver)
		{
			bool received = false;
			if (go.activeInHierarchy)
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
				{
					MethodInfo m = FindMethod(b.GetType(), name, hasValue);
					if (m is null) continue;
					received = true;
					Invoke(b, m, value);
				}
			if (!received && requireReceiver) Console.Error.WriteLine($"SendMessage {name} has no receiver!");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void Step(Routine r)
		{
			if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy || !r.body.MoveNext())
			{
				r.stopped = true;
				return;
			}
			r.wakeFrame = frame + 1;
			r.wakeAt = r.body.Current is WaitForSeconds w ? now + w.seconds : 0;
		}

		internal static void Destroy(Object obj)
		{
			if (obj != null) doomed.Add(obj);
		}

		static void DestroyDoomed()
		{
			foreach (Object obj in doomed.ToArray())
			{
				if (obj is GameObject go) Unmake(go);
				else if (obj is Component c && !(c is Transform))
				{
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				}
			}
			doomed.Clear();
			foreach (Routine r in routines)
				if (r.owner.destroyed) r.stopped = true;
		}

		/// <summary>
		/// Destroyed objects and components get no OnDisable or OnDestroy message here, unlike
		/// Unity, which sends OnDestroy to their scripts.
		/// </summary>
		static void Unmake(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) Unmake(child.gameObject);
			go.transform.parent?.children.Remove(go.transform);
			objects.Remove(go);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
		}

		/// <summary>Copies an object with its children and components; fields that point inside the copied hierarchy point at the copy.</summary>
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Copy(source, null, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (MonoBehaviour b in copies.Values.OfType<MonoBehaviour>()) Relink(b, copies);
			Place(copy);
			Wake(copy);
			return (Object)copies[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> copies)
		{
			var go = new GameObject(source.name, false) { tag = source.tag, active = source.active };
			copies[source] = go;
			copies[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			go.transform.Attach(parent);
			foreach (Component c in source.components.Where(c => !(c is Transform)))
				go.components.Add((Component)(copies[c] = c.CopyFor(go)));
			foreach (Transform child in source.transform.children) Copy(child.gameObject, go.transform, copies);
			return go;
		}

		static void Relink(MonoBehaviour b, Dictionary<object, object> copies)
		{
			for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(b);
					if (value is Object o && copies.TryGetValue(o, out object copy)) f.SetValue(b, copy);
					else if (value is Object[] array && array.Any(e => e is object && copies.ContainsKey(e)))
					{
						var relinked = (Object[])array.Clone();
						for (int i = 0; i < relinked.Length; i++)
							if (relinked[i] is object && copies.TryGetValue(relinked[i], out object c)) relinked[i] = (Object)c;
						f.SetValue(b, relinked);
					}
				}
		}

		static void Place(GameObject go)
		{
			AddToScene(go);
			foreach (Transform child in go.transform.children) Place(child.gameObject);
		}
	}
}
