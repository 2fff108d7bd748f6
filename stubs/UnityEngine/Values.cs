// Stand-in for the Unity engine's value types and static services (the engine itself is not
// rebuilt): vectors, colours, sprites, time, input, screen, log, player prefs, audio listener and
// the application.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>The point t of the way from a to b, t clamped to 0..1.</summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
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
	}

	public class Texture2D
	{
		public readonly int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			if (rect.x < 0 || rect.y < 0 || rect.x + rect.width > texture.width || rect.y + rect.height > texture.height) {
				throw new ArgumentException("Could not create a sprite of " + rect.width + "x" + rect.height + " from a " + texture.width + "x" + texture.height + " texture");
			}
			return new Sprite { texture = texture, rect = rect, pivot = pivot };
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static float time => (float)Engine.Now;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static bool escapeDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return key == KeyCode.Escape && escapeDown;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("log: " + message);
		}
	}

	/// <summary>Kept for the run, as the host has no disk of its own for them.</summary>
	/// <summary>Save keeps the values in a file of the working folder, as a phone keeps them between launches.</summary>
	public static class PlayerPrefs
	{
		internal const string FileName = "PlayerPrefs.txt";
		internal static readonly Dictionary<string, float> Values = new Dictionary<string, float>();

		/// <summary>Starts a run from what the last Save kept, one "key value" a line.</summary>
		internal static void Load()
		{
			Values.Clear();
			if (File.Exists(FileName)) {
				foreach (string line in File.ReadAllLines(FileName)) {
					int space = line.LastIndexOf(' ');
					Values[line.Substring(0, space)] = float.Parse(line.Substring(space + 1), CultureInfo.InvariantCulture);
				}
			}
		}

		public static float GetFloat(string key)
		{
			return Values.TryGetValue(key, out float value) ? value : 0f;
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(FileName, Values.Select(v => v.Key + " " + v.Value.ToString("R", CultureInfo.InvariantCulture)));
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AsyncOperation
	{
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		/// <summary>Ends the host's run.</summary>
		public static void Quit()
		{
			Engine.QuitRequested = true;
		}

		/// <summary>Loads the build index at the end of this frame, replacing the scene.</summary>
		public static AsyncOperation LoadLevelAsync(int index)
		{
			Engine.PendingScene = index;
			Engine.PendingLoad = new AsyncOperation();
			return Engine.PendingLoad;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}
}
