using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine, Futile and the game keep their state in statics, as in Unity: one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game started by the player on a PlayerPrefs file of its own.
/// </summary>
public class Play : IDisposable
{
	public string prefs = Path.GetTempFileName();

	public Player player;

	private RuntimePlatform platform;

	public Play(RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		this.platform = platform;
		player = new Player(platform, prefs);
	}

	/// <summary>
	/// Starts the game again on the same file.
	/// </summary>
	public void Restart()
	{
		player = new Player(platform, prefs);
	}

	public maingame game => player.game;

	public save S => player.game.S;

	public res this[allres type] => S.gameres.Find(x => x.mytype == type);

	public void Do(params string[] lines)
	{
		foreach (string line in lines)
		{
			player.Do(line);
		}
	}

	/// <summary>
	/// Clicks where a button of that layer shows.
	/// </summary>
	public void Click(FCon layer, string button)
	{
		Vector2 at = layer.mycon.LocalToGlobal(layer.GetBPos(button));
		player.Do("click " + at.x + " " + at.y);
	}

	/// <summary>
	/// A label with exactly this text is on screen.
	/// </summary>
	public bool Shows(string text) => player.ShowScreen().Any(line => line.EndsWith("  " + text));

	public bool ShowsPart(string part) => player.ShowScreen().Any(line => line.Contains(part));

	/// <summary>
	/// The label shows within that many seconds, looked for every tenth of a second.
	/// </summary>
	public bool ShowsWithin(double seconds, string text)
	{
		for (double waited = 0; waited < seconds; waited += 0.1)
		{
			if (Shows(text))
			{
				return true;
			}
			Do("wait 0.1");
		}
		return false;
	}

	/// <summary>
	/// Closes help messages, each once it can be closed, until none is open.
	/// </summary>
	public void Dismiss()
	{
		while (game.tutorialcon.isvisible)
		{
			Do("wait 0.5", "key Escape");
		}
	}

	/// <summary>
	/// Runs a purchase of one Matter Zapper, which the game follows with its unlock checks.
	/// </summary>
	public void BuyZapper()
	{
		this[allres.rivet].amount += 1000;
		Do("wait 1");
		Dismiss();
		Click(game.workshopcon, "buy0");
	}

	public string Saved => PlayerPrefs.GetString("save");

	public void Dispose()
	{
		File.Delete(prefs);
	}
}
