// Stand-in for the Unity engine (UnityEngine): time, input set by the host, a 480 x 800 Android
// phone screen, application and scene loading, logging, PlayerPrefs kept in a file, the device
// (vibration, movie) and immediate-mode GUI, which records what it was asked to draw and draws nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityStandIn;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}
	public enum KeyCode { None, A, D, S, W, Escape }

	public class Gyroscope
	{
		public bool enabled;
		public Vector3 rotationRate;
	}

	public static class Input
	{
		internal static Touch[] frameTouches = new Touch[0];
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Touch[] touches => (Touch[])frameTouches.Clone();
		public static int touchCount => frameTouches.Length;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
		public static Vector3 acceleration;
		public static readonly Gyroscope gyro = new Gyroscope();
		public static bool isGyroAvailable { get; internal set; }
	}

	public static class Screen
	{
		public static int width => 480;
		public static int height => 800;
		public static Resolution currentResolution => new Resolution { width = width, height = height };
		public static int sleepTimeout;
	}
	public static class SleepTimeout { public const int NeverSleep = -1; }
	public static class iPhoneSettings { public static bool screenCanDarken = true; }

	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

	public static class Application
	{
		/// <summary>
		/// Always Android and never the editor in this stub, whatever machine runs it; Unity
		/// reports the platform the game actually runs on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static bool isEditor => false;
		public static string persistentDataPath { get { Directory.CreateDirectory(Engine.DataPath); return Engine.DataPath; } }
		public static void Quit() { Engine.Print("quit"); Engine.QuitRequested = true; }
		public static void LoadLevel(int index) => Engine.RequestLoad(index);
		public static void LoadLevel(string name) => Engine.RequestLoad(Engine.SceneIndex(name));
		public static AsyncOperation LoadLevelAsync(string name) => Engine.LoadAsync(Engine.SceneIndex(name));
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("log: " + message);
		public static void LogError(object message) => Engine.Print("error: " + message);
	}

	/// <summary>Kept in a file of the data folder, so values last between runs.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string File => Path.Combine(Engine.DataPath, "PlayerPrefs.txt");
		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (System.IO.File.Exists(File))
						foreach (string line in System.IO.File.ReadAllLines(File))
						{
							int i = line.IndexOf('=');
							if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
						}
				}
				return values;
			}
		}
		internal static void Reload() => values = null;
		public static int GetInt(string key, int defaultValue = 0) =>
			Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
		public static void SetInt(string key, int value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out string v) ? v : defaultValue;
		/// <summary>
		/// Rewrites the whole file on every call; Unity keeps changes in memory until
		/// PlayerPrefs.Save is called or the application quits.
		/// </summary>
		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Engine.DataPath);
			var lines = new List<string>();
			foreach (var pair in Values) lines.Add(pair.Key + "=" + pair.Value);
			System.IO.File.WriteAllLines(File, lines);
		}
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

	/// <summary>The device is not rebuilt: vibration and movies print a line.</summary>
	public static class Handheld
	{
		public static void Vibrate() => Engine.Print("vibrate");
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Engine.Print("movie " + path);
			return true;
		}
	}

	public class GUISkin { public Font font; }

	/// <summary>Records what the last frame asked to draw; a renderer is not rebuilt.</summary>
	public static class GUI
	{
		public static Color color = Color.white;
		public static GUISkin skin = new GUISkin();
		public static readonly List<string> drawn = new List<string>();
		public static void Label(Rect position, string text) => drawn.Add("label " + text);
		public static void DrawTexture(Rect position, Texture image) => drawn.Add("texture " + (image ? image.name : "none") + " alpha " + color.a.ToString("F2", CultureInfo.InvariantCulture));
		/// <summary>Pressed on the frame that a touch inside it ends (GUI y counts from the top of the screen).</summary>
		public static bool Button(Rect position, string text)
		{
			drawn.Add("button " + text);
			return Array.Exists(Input.frameTouches, t => t.phase == TouchPhase.Ended && t.position.x >= position.x && t.position.x <= position.x + position.width
				&& Screen.height - t.position.y >= position.y && Screen.height - t.position.y <= position.y + position.height);
		}
	}
}
