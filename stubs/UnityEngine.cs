// Stand-in for the Unity engine, which is not to be had here; not a rebuild of it. It holds only
// the members that the game's scripts call, written from those callers, and what a host needs to
// build a scene and run frames (Engine). Nothing is rendered and no physics is simulated.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>False for null or destroyed.</summary>
		public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

		/// <summary>The object, with its children, or the component leaves the scene at the end of the frame.</summary>
		public static void Destroy(Object obj) => Engine.doomed.Add(obj);

		public static void DestroyObject(Object obj) => Destroy(obj);

		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		public List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

		/// <summary>Calls the method on every MonoBehaviour of the object, enabled or not.</summary>
		public void SendMessage(string methodName)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(behaviour, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => (Rigidbody)GetComponent("Rigidbody");

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Component GetComponent(string type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Quaternion localRotation = Quaternion.Euler(0f, 0f, 0f);

		public Vector3 localPosition;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : parent.rotation.Inverse() * value;
		}

		/// <summary>Degrees from 0 to 360, as Quaternion.Euler takes them.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 forward = rotation * Vector3.forward, right = rotation * new Vector3(1f, 0f, 0f), up = rotation * new Vector3(0f, 1f, 0f);
				float Degrees(double radians) => ((float)(radians * 180.0 / Math.PI) + 360f) % 360f;
				return new Vector3(Degrees(Math.Asin(Math.Clamp(-forward.y, -1f, 1f))), Degrees(Math.Atan2(forward.x, forward.z)), Degrees(Math.Atan2(right.y, up.y)));
			}
		}

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		/// <summary>Turns by degrees about the transform's own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

		public void DetachChildren()
		{
			foreach (var child in children.ToList())
				child.parent = null;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }

		internal N.Vector3 Numerics => new N.Vector3(x, y, z);

		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.Numerics + b.Numerics);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.Numerics - b.Numerics);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.Numerics * d);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0f, 1f);

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		N.Quaternion value;

		Quaternion(N.Quaternion value) => this.value = value;

		internal Quaternion Inverse() => new Quaternion(N.Quaternion.Inverse(value));

		/// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

		/// <summary>Turns +z onto the direction, with y up.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			N.Vector3 direction = N.Vector3.Normalize(forward.Numerics);
			return Euler(-MathF.Asin(direction.Y) / Mathf.Deg2Rad, MathF.Atan2(direction.X, direction.Z) / Mathf.Deg2Rad, 0f);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.value, b.value, Mathf.Clamp(t, 0f, 1f)));

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.value * b.value);

		public static Vector3 operator *(Quaternion rotation, Vector3 point) => new Vector3(N.Vector3.Transform(point.Numerics, rotation.value));
	}

	public static class Mathf
	{
		public const float PI = MathF.PI;
		internal const float Deg2Rad = MathF.PI / 180f;

		public static float Abs(float f) => Math.Abs(f);

		public static float Sin(float f) => MathF.Sin(f);

		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);

		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0f, 1f);

		/// <summary>Lerp that goes the short way round 360 degrees.</summary>
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = ((b - a) % 360f + 360f) % 360f;
			return Lerp(a, a + (delta > 180f ? delta - 360f : delta), t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}

	public struct Color { }

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = new Vector3(N.Vector3.Normalize(direction.Numerics));
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width, height;
		public static bool lockCursor;
	}

	/// <summary>Holds what the host sets.</summary>
	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static int mouseButtonDown = -1;
		public static Vector3 mousePosition;

		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

		public static bool GetMouseButtonDown(int button) => button == mouseButtonDown;
	}

	public class Camera : Behaviour
	{
		/// <summary>The first Camera in the scene.</summary>
		public static Camera main => Engine.objects.Select(o => (Camera)o.GetComponent("Camera")).FirstOrDefault(c => c != null);

		/// <summary>From the camera through that screen point, with a 60 degree vertical field of view.</summary>
		public Ray ScreenPointToRay(Vector3 point)
		{
			float scale = MathF.Tan(30f * Mathf.Deg2Rad) / (Screen.height * 0.5f);
			var direction = new Vector3((point.x - Screen.width * 0.5f) * scale, (point.y - Screen.height * 0.5f) * scale, 1f);
			return new Ray(transform.position, transform.rotation * direction);
		}
	}

	public static class Physics
	{
		/// <summary>True when the ray meets, within distance, an object taken as a sphere of radius 0.5
		/// about its position, the ray starting outside that sphere.</summary>
		public static bool Raycast(Ray ray, float distance)
		{
			foreach (var gameObject in Engine.objects)
			{
				N.Vector3 toCentre = (gameObject.transform.position - ray.origin).Numerics;
				float along = N.Vector3.Dot(toCentre, ray.direction.Numerics);
				float missSquared = toCentre.LengthSquared() - along * along;
				if (toCentre.Length() > 0.5f && along > 0f && missSquared <= 0.25f && along - MathF.Sqrt(0.25f - missSquared) <= distance)
					return true;
			}
			return false;
		}
	}

	/// <summary>Holds its settings; nothing is simulated.</summary>
	public class Rigidbody : Component
	{
		public bool useGravity = true, isKinematic, freezeRotation;
	}

	public class GUISkin : Object { }

	public class Texture : Object { }

	public enum ScaleMode { ScaleToFit }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>Draws nothing: each call adds a line (kind, rect, text or value) to what the frame drew.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static List<string> drawn = new List<string>();
		/// <summary>The text of the button that the host clicks in this frame.</summary>
		public static string clicked;

		static void Draw(string kind, Rect position, object content) => drawn.Add($"{kind} {position} {content}");

		public static void Box(Rect position, string text) => Draw("Box", position, text);

		public static void Label(Rect position, string text) => Draw("Label", position, text);

		public static bool Button(Rect position, string text)
		{
			Draw("Button", position, text);
			return text == clicked;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Draw("HorizontalSlider", position, value);
			return value;
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) => Draw("DrawTexture", position, image);
	}

	/// <summary>The host's side of the engine: the scene, and one frame at a time.</summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static float time;

		/// <summary>Empties the scene and what the host set, for a new one.</summary>
		public static void Reset()
		{
			objects.Clear();
			doomed.Clear();
			invokes.Clear();
			time = 0f;
			Input.axes.Clear();
			GUI.drawn.Clear();
		}

		/// <summary>Start, Update, LateUpdate and OnGUI of enabled behaviours, then the Invoke calls
		/// that are due, then destroyed objects leave the scene.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			GUI.drawn.Clear();
			var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var behaviour in behaviours.Where(b => b.enabled && !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
				foreach (var behaviour in behaviours.Where(b => b.enabled))
					Call(behaviour, message);
			foreach (var invoke in invokes.Where(i => i.due <= time).ToList())
			{
				invokes.Remove(invoke);
				if (objects.Contains(invoke.behaviour.gameObject))
					Call(invoke.behaviour, invoke.method);
			}
			foreach (var obj in doomed.Where(o => o))
				Remove(obj);
			doomed.Clear();
		}

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component component)
				component.gameObject.components.Remove(component);
			else if (obj is GameObject gameObject)
			{
				objects.Remove(gameObject);
				gameObject.components.ForEach(c => c.destroyed = true);
				gameObject.transform.children.ForEach(child => Remove(child.gameObject));
			}
		}

		internal static void Call(object target, string method) =>
			target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
	}
}
