// Stand-in for the Unity engine, which is not rebuilt here: only the types and members that the game's
// scripts call, each doing the work the scripts rely on (objects and components, 2D hit tests, camera
// maths, texture pixels, audio state, input, frame timing, level loads). Player, at the end, plays the
// host's part: it runs frames with the touches of each frame; Application records what the game asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

		public bool Intersects(Bounds other) =>
			Math.Abs(center.x - other.center.x) * 2f <= size.x + other.size.x &&
			Math.Abs(center.y - other.center.y) * 2f <= size.y + other.size.y &&
			Math.Abs(center.z - other.center.z) * 2f <= size.z + other.size.z;
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) => (int)Math.Floor(f);
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Screen
	{
		/// <summary>
		/// In this stub these are writable fixed numbers that the tests change. In Unity they are
		/// read-only and come from the device's display.
		/// </summary>
		public static int width = 720, height = 1280;
	}

	public class Object
	{
		private string objectName;

		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		/// <summary>
		/// This destroys at once, so the object equals null in the same frame. Unity destroys it
		/// after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj) => obj.Kill();

		internal virtual void Kill() => destroyed = true;

		/// <summary>
		/// Only a GameObject is accepted here, and a component throws on the cast. Unity also takes
		/// a component and keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keptOnLoad = true;

		public static implicit operator bool(Object exists) => !ReferenceEquals(exists, null) && !exists.destroyed;

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => ReferenceEquals(this, other);

		public override int GetHashCode() => base.GetHashCode();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		internal bool activeSelf = true, keptOnLoad;

		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Player.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

		public static GameObject Find(string name) => Player.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			Player.AwakePending();
		}

		// Awake runs now on an active object, else when it is first made active.
		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			Player.AwakePending();
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public Component GetComponentInParent(Type type) =>
			GetComponent(type) ?? (transform.parent ? transform.parent.gameObject.GetComponentInParent(type) : null);

		internal override void Kill()
		{
			base.Kill();
			transform.destroyed = true;
			components.ForEach(c => c.destroyed = true);
			Player.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Collider2D collider2D => (Collider2D)GetComponent(typeof(Collider2D));

		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public Component GetComponentInParent(Type type) => gameObject.GetComponentInParent(type);
	}

	public sealed class Transform : Component
	{
		public Vector3 position;

		public Transform parent;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine_Auto(IEnumerator routine) => new Coroutine(this, routine);

		// Unity finds Awake, Start and Update by name.
		internal void Call(string method) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		private readonly MonoBehaviour owner;

		private readonly IEnumerator routine;

		private float wait;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
			Player.coroutines.Add(this);
			Step();
		}

		internal void Advance(float deltaTime)
		{
			// A coroutine on an inactive object waits here and goes on once the object is active
			// again. Unity stops the coroutines of a deactivated object.
			if (owner && owner.gameObject.activeInHierarchy && (wait -= deltaTime) <= 0f)
			{
				Step();
			}
		}

		private void Step()
		{
			if (routine.MoveNext())
			{
				wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
			}
			else
			{
				Player.coroutines.Remove(this);
			}
		}
	}

	public sealed class Camera : Component
	{
		private float? fixedAspect;

		public float orthographicSize = 5f;

		/// <summary>
		/// This takes the first Camera on any active object, whatever its tag. Unity returns the
		/// first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => (Camera)Player.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent(typeof(Camera))).FirstOrDefault(c => c);

		public float aspect { get => fixedAspect ?? (float)Screen.width / Screen.height; set => fixedAspect = value; }

		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(
			transform.position.x + (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
			transform.position.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize,
			transform.position.z + p.z);

		public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(
			((p.x - transform.position.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
			((p.y - transform.position.y) / (2f * orthographicSize) + 0.5f) * Screen.height,
			p.z - transform.position.z);
	}

	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1f, 1f);

		/// <summary>
		/// This box ignores the object's scale, rotation and any offset, all of which Unity's
		/// colliders follow.
		/// </summary>
		public bool OverlapPoint(Vector2 point) =>
			Math.Abs(point.x - transform.position.x) * 2f <= size.x && Math.Abs(point.y - transform.position.y) * 2f <= size.y;
	}

	public sealed class BoxCollider2D : Collider2D
	{
	}

	public static class Physics2D
	{
		public static Collider2D[] OverlapPointAll(Vector2 point) => Player.objects.Where(o => o.activeInHierarchy)
			.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.OverlapPoint(point)).ToArray();

		public static Collider2D OverlapPoint(Vector2 point) => OverlapPointAll(point).FirstOrDefault();
	}

	public abstract class Renderer : Component
	{
		public abstract Bounds bounds { get; }
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;

		public override Bounds bounds => new Bounds(new Vector3(transform.position.x + sprite.bounds.center.x,
			transform.position.y + sprite.bounds.center.y, transform.position.z), sprite.bounds.size);
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public Rect rect { get; private set; }

		public Bounds bounds { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f);
			Vector3 center = new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0f);
			return new Sprite { texture = texture, rect = rect, bounds = new Bounds(center, size) };
		}
	}

	public enum TextureFormat { ARGB32 }

	public sealed class Texture2D : Object
	{
		private readonly Color[] pixels;

		public int width { get; }

		public int height { get; }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color GetPixel(int x, int y) => pixels[y * width + x];

		public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight) =>
			Enumerable.Range(0, blockWidth * blockHeight).Select(i => GetPixel(x + i % blockWidth, y + i / blockWidth)).ToArray();

		public void SetPixels(Color[] colors) => colors.CopyTo(pixels, 0);

		// Unity sends the pixels to the graphics card here; this stand-in draws nothing, so they are already in place.
		public void Apply()
		{
		}
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioSource : Component
	{
		public AudioClip clip;

		public bool loop;

		public float volume = 1f;

		public bool isPlaying { get; private set; }

		/// <summary>
		/// This is only a flag, and nothing is heard. isPlaying stays true until Stop, while Unity
		/// turns it false when a clip that does not loop ends.
		/// </summary>
		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	public sealed class Animator : Component
	{
		public float speed = 1f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;

		public TouchPhase phase;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];

		// The keys pressed in the coming frame, set by the host.
		public static readonly List<KeyCode> keysDown = new List<KeyCode>();

		public static int touchCount => touches.Length;

		// As on a phone, the first touch stands for the mouse.
		public static Vector3 mousePosition => touches.Length > 0 ? touches[0].position : new Vector2(0f, 0f);

		public static Touch GetTouch(int index) => touches[index];

		public static bool GetMouseButtonDown(int button) => button == 0 && touches.Length > 0 && touches[0].phase == TouchPhase.Began;

		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;

		// What the game asked the player for, for the host to read.
		public static int loadedLevel;

		public static bool quit;

		public static string openedURL;

		// The host builds the new level's objects; every object not kept is gone.
		public static void LoadLevel(int index)
		{
			// Old objects go at once here, while Unity completes a LoadLevel in the next frame.
			loadedLevel = index;
			Player.objects.Where(o => !o.keptOnLoad).ToList().ForEach(Object.Destroy);
		}

		public static void Quit() => quit = true;

		public static void OpenURL(string url) => openedURL = url;
	}

	// The host's part of the Unity player.
	public static class Player
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();

		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

		// One frame with these touches: waits that are over go on, Start runs once and Update each frame on every
		// script of an active object.
		public static void Frame(float deltaTime, params Touch[] touches)
		{
			Time.deltaTime = deltaTime;
			Input.touches = touches;
			// Waits resume before Start and Update here, while Unity resumes them after Update.
			coroutines.ToList().ForEach(c => c.Advance(deltaTime));
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
			{
				script.started = true;
				script.Call("Start");
			}
			foreach (MonoBehaviour script in Scripts())
			{
				if (script && script.gameObject.activeInHierarchy)
				{
					script.Call("Update");
				}
			}
			Input.keysDown.Clear();
		}

		// A new game: every object, wait and record of the last one gone.
		public static void Reset()
		{
			objects.ToList().ForEach(Object.Destroy);
			coroutines.Clear();
			Input.touches = new Touch[0];
			Application.loadedLevel = 0;
			Application.quit = false;
			Application.openedURL = null;
		}

		// A finger at a world point, through Camera.main.
		public static Touch TouchAt(float x, float y, TouchPhase phase)
		{
			Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0f));
			return new Touch { position = new Vector2(screen.x, screen.y), phase = phase };
		}

		// One frame with the finger down, one with it lifted.
		public static void Tap(float x, float y)
		{
			Touch began = TouchAt(x, y, TouchPhase.Began), ended = TouchAt(x, y, TouchPhase.Ended);
			Frame(0.1f, began);
			Frame(0.1f, ended);
		}

		// A script as a scene holds it: its fields are set before its Awake.
		public static T Add<T>(GameObject obj, Action<T> set = null) where T : Component
		{
			obj.SetActive(false);
			T part = (T)obj.AddComponent(typeof(T));
			set?.Invoke(part);
			obj.SetActive(true);
			return part;
		}

		internal static void AwakePending()
		{
			foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken))
			{
				script.awoken = true;
				script.Call("Awake");
			}
		}

		private static List<MonoBehaviour> Scripts() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
	}
}
