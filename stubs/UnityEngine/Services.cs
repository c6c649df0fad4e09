// Stand-in for Unity's player services (time, input, screen, application, saved keys, log, sound,
// camera, clipboard and input field): not Unity. What a real player gets from the machine, the
// stand-in player sets here; those setters are marked stand-in only.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;

		internal static double scaled;

		/// <summary>
		/// Scaled game seconds since the start.
		/// </summary>
		public static float time => (float)scaled;
	}

	public static class Input
	{
		/// <summary>
		/// Stand-in only: the mouse in pixels from the bottom left, whether its button is held and
		/// whether it went down this frame, the wheel, the keys pressed this frame and the touches.
		/// </summary>
		public static Vector3 mousePosition;

		public static bool mouseHeld;

		public static bool mouseDown;

		public static float wheel;

		public static List<KeyCode> keysDown = new List<KeyCode>();

		public static Touch[] touches = new Touch[0];

		public static int touchCount => touches.Length;

		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;

		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

		public static bool GetKey(KeyCode key) => keysDown.Contains(key);

		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

		public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? wheel : 0f;

		/// <summary>
		/// Stand-in only: ends this frame's presses, wheel and touches; a held mouse stays held.
		/// </summary>
		public static void Clear()
		{
			mouseDown = false;
			wheel = 0f;
			keysDown.Clear();
			touches = new Touch[0];
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 480;

		public static int height { get; private set; } = 320;

		public static bool fullScreen { get; set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		public static bool isEditor => false;

		public static bool isMobilePlatform => platform == RuntimePlatform.Android;

		public static bool runInBackground;

		public static int targetFrameRate = -1;

		/// <summary>
		/// Stand-in only: the level LoadLevel asked for, -1 for none; the player rebuilds the scene
		/// after the frame.
		/// </summary>
		public static int levelToLoad = -1;

		/// <summary>
		/// Stand-in only: Quit was called; the player sends OnApplicationQuit and ends.
		/// </summary>
		public static bool quitting;

		/// <summary>
		/// Stand-in only: the hosting web page, which the player may set to answer the calls.
		/// </summary>
		public static Action<string, object[]> page;

		/// <summary>
		/// Stands for a call to the hosting web page: prints it with its arguments and hands it to
		/// the page, if one is set.
		/// </summary>
		public static void ExternalCall(string functionName, params object[] args)
		{
			Console.WriteLine("ExternalCall " + functionName + "(" + string.Join(", ", args) + ")");
			page?.Invoke(functionName, args);
		}

		public static void LoadLevel(int index)
		{
			levelToLoad = index;
		}

		public static void Quit()
		{
			quitting = true;
		}
	}

	public static class QualitySettings
	{
		private static int level;

		public static int GetQualityLevel() => level;

		public static void SetQualityLevel(int index)
		{
			level = index;
		}
	}

	/// <summary>
	/// Keys and their strings, kept one a line as key=value in a file, so they outlast the run.
	/// </summary>
	public static class PlayerPrefs
	{
		private static string path = "playerprefs.txt";

		private static Dictionary<string, string> keys = new Dictionary<string, string>();

		/// <summary>
		/// Stand-in only: the file the player chose, read as a player reads its keys at start.
		/// </summary>
		public static void Load(string file)
		{
			path = file;
			keys.Clear();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					int split = line.IndexOf('=');
					keys[line.Substring(0, split)] = line.Substring(split + 1);
				}
			}
		}

		public static string GetString(string key) => keys.TryGetValue(key, out string value) ? value : string.Empty;

		public static void SetString(string key, string value)
		{
			keys[key] = value;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in keys)
			{
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(path, lines);
		}
	}

	public static class Debug
	{
		/// <summary>
		/// To the error stream, as the player's log is not its screen.
		/// </summary>
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Camera : Component
	{
		public int cullingMask;

		public CameraClearFlags clearFlags;
	}

	public class GUIContent
	{
		public string text;

		public GUIContent(string text)
		{
			this.text = text;
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// The clipboard, which the player pastes from.
		/// </summary>
		public static string systemCopyBuffer = string.Empty;
	}

	public class TextEditor
	{
		public GUIContent content;

		private string selection = string.Empty;

		public void SelectAll()
		{
			selection = content.text;
		}

		public void Copy()
		{
			GUIUtility.systemCopyBuffer = selection;
		}
	}
}

namespace UnityEngine.UI
{
	public class InputField : Component
	{
		/// <summary>
		/// Stand-in only: the selected field, where typed or pasted text goes.
		/// </summary>
		public static InputField selected;

		public string text = string.Empty;

		public void Select()
		{
			selected = this;
		}
	}
}
