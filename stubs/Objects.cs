// Stand-in for the Unity engine: objects, components, transforms and messages, as the scripts in src/ use them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object o) => ReferenceEquals(this, o);

		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj) => StandIn.Destroy(obj);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			StandIn.Instantiate(original, position, rotation);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool inScene;

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene) StandIn.AddToScene(this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy =>
			inScene && !destroyed && active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			StandIn.ActivationChanged(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			StandIn.Wake(this);
			return c;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		/// <summary>
		/// Unlike Unity, where gameObject.audio, animation, renderer, particleSystem, guiText and
		/// guiTexture give null when the part is missing, these add the part on first use;
		/// collider, rigidbody and camera still give null.
		/// </summary>
		internal T Part<T>() where T : Component => GetComponent<T>() ?? AddComponent<T>();

		public AudioSource audio => Part<AudioSource>();
		public Animation animation => Part<Animation>();
		public Renderer renderer => Part<Renderer>();
		public ParticleSystem particleSystem => Part<ParticleSystem>();
		public GUIText guiText => Part<GUIText>();
		public GUITexture guiTexture => Part<GUITexture>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Camera camera => GetComponent<Camera>();

		public void SendMessage(string methodName) => StandIn.Send(this, methodName, null, false, true);

		public void SendMessage(string methodName, object value) => StandIn.Send(this, methodName, value, true, true);

		/// <summary>Finds an active object by name, or by a path of names ("A/B/C") read from its end.</summary>
		public static GameObject Find(string path)
		{
			string[] names = path.TrimStart('/').Split('/');
			foreach (GameObject go in StandIn.Objects())
			{
				if (!go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = names.Length - 1;
				while (i >= 0 && t != null && t.gameObject.name == names[i]) { t = t.parent; i--; }
				if (i < 0 && (!path.StartsWith("/") || t is null)) return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;
		public Renderer renderer => gameObject.renderer;
		public ParticleSystem particleSystem => gameObject.particleSystem;
		public GUIText guiText => gameObject.guiText;
		public GUITexture guiTexture => gameObject.guiTexture;
		public Collider collider => gameObject.collider;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Camera camera => gameObject.camera;

		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);

		// A copy for Instantiate; parts that keep their own state start it afresh.
		internal virtual Component CopyFor(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => StandIn.StartCoroutine(this, routine);

		internal override Component CopyFor(GameObject owner)
		{
			var c = (MonoBehaviour)base.CopyFor(owner);
			c.awoken = c.started = false;
			return c;
		}
	}

	public sealed class Coroutine { }

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum Space { World, Self }

	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// localPosition and localRotation are internal fields here, while Unity's Transform offers
		/// them as public properties.
		/// </summary>
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;

		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			// The world position ignores the parents' localScale, which Unity's would apply to the
			// local offset.
			get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 forward
		{
			get => rotation * Vector3.forward;
			set => rotation = Quaternion.Euler(Mathf.Asin(-value.normalized.y) * Mathf.Rad2Deg, Mathf.Atan2(value.x, value.z) * Mathf.Rad2Deg, 0);
		}

		// The world position and rotation stay as they are when the parent changes.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
				StandIn.ActivationChanged(gameObject);
			}
		}

		internal void Attach(Transform parent)
		{
			parentTransform = parent;
			parent?.children.Add(this);
		}

		public void Translate(Vector3 translation) => position += rotation * translation;

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulerAngles);
			rotation = relativeTo == Space.Self ? rotation * q : q * rotation;
		}
	}
}
