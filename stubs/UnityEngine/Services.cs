// Stand-in for the Unity engine (UnityEngine): saved settings, scene loading, time, input, random
// numbers, the log and the GUI. What a player would see or hear is printed as a line instead.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept in memory only and cleared by Host.Reset, unlike Unity, which stores
		/// them across runs.
		/// </summary>
		internal static Dictionary<string, object> values = new Dictionary<string, object> ();

		static T Get<T> (string key, T defaultValue)
		{
			object v;
			return values.TryGetValue (key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return Get (key, defaultValue);
		}

		public static float GetFloat (string key, float defaultValue = 0)
		{
			return Get (key, defaultValue);
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return Get (key, defaultValue);
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			values [key] = value;
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static bool isLoadingLevel;

		public static void LoadLevel (string name)
		{
			Host.pending = name;
		}

		public static void OpenURL (string url)
		{
			Host.Print ("OpenURL " + url);
		}

		public static void Quit ()
		{
			Host.Print ("Quit");
			Host.quit = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Host.keyDown == key;
		}
	}

	public static class Random
	{
		internal static System.Random numbers = new System.Random ();

		public static int Range (int min, int max)
		{
			return numbers.Next (min, max);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Host.Print (message + "");
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size, unlike Unity, which reports the real screen.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class GUI
	{
		public static void DrawTexture (Rect position, Texture image)
		{
			Host.Print ("DrawTexture " + image);
		}
	}
}
