// Stand-in for the Unity engine: the parts an object carries. They draw nothing and play no sound; they keep
// what a player would see or hear, so the host can read it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public class Texture : Object { }

	/// <summary>A blank placeholder for art: it has a name and a size, and no pixels.</summary>
	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	/// <summary>A blank placeholder for a sound.</summary>
	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		/// <summary>Every clip PlayOneShot was given, in order.</summary>
		public List<AudioClip> played { get; private set; } = new List<AudioClip>();
		public bool isPlaying { get; private set; }
		public float pitch { get; set; } = 1;
		public float volume { get; set; } = 1;

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;

		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null) played.Add(clip);
		}

		internal override Component CopyFor(GameObject owner)
		{
			var a = (AudioSource)base.CopyFor(owner);
			a.played = new List<AudioClip>();
			return a;
		}
	}

	public sealed class Animation : Behaviour
	{
		string playing;

		public bool isPlaying => playing != null;

		public bool IsPlaying(string name) => playing == name;

		public void Play() => playing = "";

		public void Play(string animation) => playing = animation;

		// Rewinding sets the clips' time back to their start; a playing clip goes on playing.
		public void Rewind() { }

		public void Stop() => playing = null;
	}

	public sealed class ParticleSystem : Component
	{
		public int particleCount { get; private set; }
		public float emissionRate { get; set; }
		public float startSpeed { get; set; }
		public Color startColor { get; set; } = Color.white;

		public void Emit(int count) => particleCount += count;
	}

	public sealed class Material
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }

		public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;

		public Vector2 GetTextureOffset(string propertyName) => offsets.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero;

		internal Material Copy()
		{
			var m = new Material { color = color, mainTexture = mainTexture };
			foreach (var pair in offsets) m.offsets[pair.Key] = pair.Value;
			return m;
		}
	}

	public sealed class Renderer : Component
	{
		Material own;

		public bool enabled { get; set; } = true;
		public Material material => own ??= new Material();

		internal override Component CopyFor(GameObject owner)
		{
			var r = (Renderer)base.CopyFor(owner);
			r.own = own?.Copy();
			return r;
		}
	}

	public sealed class GUIText : Behaviour
	{
		Material own;

		public string text { get; set; } = "";
		public int fontSize { get; set; }
		public Material material => own ??= new Material();

		internal override Component CopyFor(GameObject owner)
		{
			var g = (GUIText)base.CopyFor(owner);
			g.own = own?.Copy();
			return g;
		}
	}

	/// <summary>A 2D picture: transform.position in viewport units, pixelInset in pixels from there.</summary>
	public sealed class GUITexture : Behaviour
	{
		public Texture texture { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset { get; set; }

		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			float x = p.x * Screen.width + pixelInset.x, y = p.y * Screen.height + pixelInset.y;
			return screenPosition.x >= x && screenPosition.x <= x + pixelInset.width && screenPosition.y >= y && screenPosition.y <= y + pixelInset.height;
		}
	}

	/// <summary>A box collider: its bounds are centred on the transform, with the size the host gives it.</summary>
	public sealed class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public Vector3 size { get; set; } = Vector3.one;
		public Bounds bounds => new Bounds { center = transform.position, size = size };
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }

		public void AddForce(Vector3 force) => velocity += force;

		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public struct ContactPoint
	{
		public ContactPoint(Vector3 point, Vector3 normal) { this.point = point; this.normal = normal; }

		public Vector3 point { get; }
		public Vector3 normal { get; }
	}

	/// <summary>What the host sends with OnCollisionStay, as Unity's physics would.</summary>
	public sealed class Collision
	{
		public Collision(GameObject gameObject, params ContactPoint[] contacts) { this.gameObject = gameObject; this.contacts = contacts; }

		public GameObject gameObject { get; }
		public ContactPoint[] contacts { get; }
	}

	/// <summary>What the host sends with OnControllerColliderHit, as Unity's character controller would.</summary>
	public sealed class ControllerColliderHit
	{
		public ControllerColliderHit(GameObject gameObject) { this.gameObject = gameObject; }

		public GameObject gameObject { get; }
	}

	public sealed class Camera : Behaviour
	{
		bool customProjection;
		Matrix4x4 projection;

		public float fieldOfView { get; set; } = 60;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000;

		/// <summary>The enabled camera on the object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in StandIn.Objects())
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera is Camera c && c.enabled) return c;
				return null;
			}
		}

		float Aspect => (float)Screen.width / Screen.height;

		float TanHalfFov => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);

		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (customProjection) return projection;
				float near = nearClipPlane, far = farClipPlane;
				var p = new Matrix4x4();
				p[0, 0] = 1 / (TanHalfFov * Aspect);
				p[1, 1] = 1 / TanHalfFov;
				p[2, 2] = -(far + near) / (far - near);
				p[2, 3] = -2 * far * near / (far - near);
				p[3, 2] = -1;
				return p;
			}
			set { projection = value; customProjection = true; }
		}

		/// <summary>World to camera space; camera space looks down -z.</summary>
		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				Quaternion inverse = Quaternion.Inverse(transform.rotation);
				Vector3 t = inverse * -transform.position;
				Vector3[] axes = { inverse * new Vector3(1, 0, 0), inverse * Vector3.up, inverse * Vector3.forward };
				Matrix4x4 m = Matrix4x4.identity;
				for (int c = 0; c < 3; c++)
				{
					m[0, c] = axes[c].x;
					m[1, c] = axes[c].y;
					m[2, c] = -axes[c].z;
				}
				m[0, 3] = t.x;
				m[1, 3] = t.y;
				m[2, 3] = -t.z;
				return m;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float x = position.x / Screen.width * 2 - 1, y = position.y / Screen.height * 2 - 1;
			return new Ray(transform.position, transform.rotation * new Vector3(x * TanHalfFov * Aspect, y * TanHalfFov, 1));
		}
	}
}
