// Stand-in for the Unity player: not Unity. It builds the game's scene, runs its frames at 30 a
// second of game time and plays the player's input, read as commands one a line; `show` prints
// the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public class Player
{
	public maingame game;

	/// <summary>
	/// Frames keep pace with the clock, as a real player's do; off, `wait` runs at once.
	/// </summary>
	public bool realtime;

	public bool ended;

	public Player(RuntimePlatform platform, string prefsfile, bool realtime = false)
	{
		this.realtime = realtime;
		EngineLoop.Reset();
		Screen.SetResolution(480, 320, false);
		Application.platform = platform;
		Application.page = platform == RuntimePlatform.WebGLPlayer ? Page : null;
		PlayerPrefs.Load(prefsfile);
		BuildScene();
		// The first tenth of a second: the game starts, loads and shows its first help.
		Wait(0.1);
	}

	/// <summary>
	/// The scene: Futile, FutileAspect and maingame, awoken in that order, with maingame's music
	/// and its inactive import box.
	/// </summary>
	private void BuildScene()
	{
		new GameObject("Futile").AddComponent<Futile>();
		new GameObject("FutileAspect").AddComponent<FutileAspect>();
		game = new GameObject("maingame").AddComponent<maingame>();
		game.music = new GameObject("music").AddComponent<AudioSource>();
		game.ImportBox = new GameObject("ImportBox");
		game.importbox = game.ImportBox.AddComponent<InputField>();
		game.ImportBox.SetActive(false);
	}

	/// <summary>
	/// One frame, after which this frame's input ends, and a level load or a quit the game asked
	/// for happens.
	/// </summary>
	public void Frame()
	{
		EngineLoop.Frame();
		Input.Clear();
		if (realtime)
		{
			Thread.Sleep(1000 / Application.targetFrameRate);
		}
		if (Application.levelToLoad >= 0)
		{
			EngineLoop.Reset();
			BuildScene();
		}
		if (Application.quitting)
		{
			Quit();
		}
	}

	public void Wait(double seconds)
	{
		for (int i = (int)Math.Round(seconds * Application.targetFrameRate); i > 0 && !ended; i--)
		{
			Frame();
		}
	}

	public void Quit()
	{
		EngineLoop.Send("OnApplicationQuit");
		ended = true;
	}

	public void Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? string.Empty : words[0])
		{
		case "":
			break;
		case "show":
			foreach (string shown in ShowScreen())
			{
				Console.WriteLine(shown);
			}
			break;
		case "click":
			Click(float.Parse(words[1]), float.Parse(words[2]));
			break;
		case "key":
			Input.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
			Frame();
			break;
		case "wheel":
			Input.wheel = float.Parse(words[1]);
			Frame();
			break;
		case "swipe":
			Swipe(words[1] == "up" ? 200f : -200f);
			break;
		case "wait":
			Wait(double.Parse(words[1]));
			break;
		case "type":
		case "paste":
			if (InputField.selected == null || !InputField.selected.gameObject.activeSelf)
			{
				Console.WriteLine("no input field is open: " + line);
			}
			else if (words[0] == "type")
			{
				InputField.selected.text += line.Substring(line.IndexOf("type") + 5);
			}
			else
			{
				InputField.selected.text += GUIUtility.systemCopyBuffer;
			}
			break;
		case "focus":
			EngineLoop.Send("OnApplicationFocus", words[1] == "on");
			break;
		case "resize":
			Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]), Screen.fullScreen);
			Frame();
			break;
		case "quit":
			Quit();
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	/// <summary>
	/// On WebGL, the hosting page's part for the save: it keeps what SaveHTML hands it in the prefs
	/// file, answers GetHTML by sending that to maingame's LoadText, as the page's SendMessage
	/// does, and forgets it on DeleteSave.
	/// </summary>
	private void Page(string call, object[] args)
	{
		if (call == "SaveHTML" || call == "DeleteSave")
		{
			PlayerPrefs.SetString("page", call == "SaveHTML" ? (string)args[0] : string.Empty);
			PlayerPrefs.Save();
		}
		if (call == "GetHTML" && PlayerPrefs.GetString("page").Length > 0)
		{
			game.LoadText(PlayerPrefs.GetString("page"));
		}
	}

	/// <summary>
	/// The mouse at a stage point (the stage's origin is the screen's centre, a unit a pixel),
	/// pressed for a frame and released the next; on a phone that is a touch too.
	/// </summary>
	private void Click(float x, float y)
	{
		Vector2 pixel = new Vector2(x + Screen.width / 2f, y + Screen.height / 2f);
		Input.mousePosition = pixel;
		Input.mouseHeld = true;
		Input.mouseDown = true;
		if (Application.isMobilePlatform)
		{
			Input.touches = new Touch[] { new Touch { phase = TouchPhase.Began, position = pixel } };
		}
		Frame();
		Input.mouseHeld = false;
		Frame();
	}

	/// <summary>
	/// One finger from the screen's centre, moved dy pixels over three frames.
	/// </summary>
	private void Swipe(float dy)
	{
		Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f);
		TouchPhase[] phases = { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended };
		for (int i = 0; i < phases.Length; i++)
		{
			Input.touches = new Touch[] { new Touch { phase = phases[i], position = start + new Vector2(0f, dy * i / 2f) } };
			Frame();
		}
	}

	/// <summary>
	/// Every visible label's text and sprite's [element] at its stage position, top to bottom; the
	/// same thing twice at one spot once.
	/// </summary>
	public List<string> ShowScreen()
	{
		List<(Vector2 at, string what)> items = new List<(Vector2, string)>();
		Collect(Futile.stage, items);
		return items.OrderByDescending(item => item.at.y).ThenBy(item => item.at.x)
			.Select(item => string.Format("{0,6:0} {1,6:0}  {2}", item.at.x, item.at.y, item.what)).Distinct().ToList();
	}

	private static void Collect(FContainer container, List<(Vector2, string)> items)
	{
		for (int i = 0; i < container.GetChildCount(); i++)
		{
			FNode node = container.GetChildAt(i);
			if (!node.isVisible)
			{
				continue;
			}
			Vector2 at = node.LocalToGlobal(Vector2.zero);
			if (node is FContainer inner)
			{
				Collect(inner, items);
			}
			if (node is FLabel label && label.text.Length > 0)
			{
				items.Add((at, label.text));
			}
			if (node is FSprite sprite)
			{
				items.Add((at, "[" + sprite.element.name + "]"));
			}
		}
	}

	/// <summary>
	/// Options: --platform NAME (a RuntimePlatform, LinuxPlayer by default), --prefs FILE (the
	/// saved keys, playerprefs.txt here by default) and --fast (no pacing to the clock).
	/// </summary>
	public static void Main(string[] args)
	{
		RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		string prefsfile = "playerprefs.txt";
		bool realtime = true;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--platform")
			{
				platform = Enum.Parse<RuntimePlatform>(args[++i]);
			}
			if (args[i] == "--prefs")
			{
				prefsfile = args[++i];
			}
			if (args[i] == "--fast")
			{
				realtime = false;
			}
		}
		Player player = new Player(platform, prefsfile, realtime);
		string line;
		while (!player.ended && (line = Console.ReadLine()) != null)
		{
			player.Do(line);
		}
		// The end of input closes the window, which quits too.
		if (!player.ended)
		{
			player.Quit();
		}
	}
}
