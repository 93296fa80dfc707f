// Stand-in for the rest of the Unity engine the scripts call (not Unity's code): math types,
// PlayerPrefs kept in memory, Application, Input, Time, screen, sound, physics and UI components.
// What a player would notice prints one line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3((x % 360 + 360) % 360, (y % 360 + 360) % 360, (z % 360 + 360) % 360) };
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("[log] " + message); }
	}

	public class HideInInspector : Attribute { }

	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, object> saved = new SortedDictionary<string, object>();

		static T Get<T>(string key) { object v; return saved.TryGetValue(key, out v) && v is T ? (T)v : default(T); }
		public static int GetInt(string key) { return Get<int>(key); }
		public static float GetFloat(string key) { return Get<float>(key); }
		public static string GetString(string key) { return Get<string>(key) ?? ""; }
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static void SetFloat(string key, float value) { saved[key] = value; }
		public static void SetString(string key, string value) { saved[key] = value; }
		public static void DeleteAll() { saved.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.current; } }
		public static bool isLoadingLevel { get { return Engine.loading != null; } }
		public static void LoadLevel(string name) { Engine.pending = name; }
		public static void Quit() { Engine.quit = true; Engine.Print("[quit]"); }
		public static void OpenURL(string url) { Engine.Print("[url] " + url); }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// Screen size is fixed at 800 by 480, where Unity reports the real display.
		/// </summary>
		public static int width = 800, height = 480, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Handheld
	{
		public static void Vibrate() { Engine.Print("[vibrate]"); }
	}

	public enum ScaleMode { StretchToFill }
	public enum HorizontalWrapMode { Wrap, Overflow }

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			Engine.Print("[draw] " + image.name + " " + position.width + "x" + position.height + " " + scaleMode);
		}
	}

	public class Sprite : Object { }
	public class Texture : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Volume is stored as given, with no clamping, and nothing plays, unlike Unity, which
		/// clamps volume to the range 0 to 1.
		/// </summary>
		public float volume = 1;
		public bool mute;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float drag;
	}

	public class Collider : Component { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public int resizeTextMaxSize;
		public bool resizeTextForBestFit;
		public HorizontalWrapMode horizontalOverflow;
	}

	public class Image : Behaviour
	{
		public Sprite overrideSprite;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		public GameObject selectedObject;
	}
}
