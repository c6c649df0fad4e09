/*
 * Keeps the game window above a minimum size and near a 4:3 shape, and scales every registered
 * FContainer so a layout built for the base resolution fills the real screen. Awake stores the
 * component as the static instance and runs the first sizing pass. Update reruns sizing whenever
 * the cached screen size stops matching, then ticks each registered FCon. Every static helper goes
 * through instance, so Awake must have run first. Containers sit in a static list, while FCon
 * objects sit in the instance's own list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FutileAspect : MonoBehaviour
{
	public int ScreenBaseWidth = 480;

	public int ScreenBaseHeight = 320;

	private int screenw;

	private int screenh;

	private float displayw;

	private float displayh;

	public bool EnforceMinScreenSize = true;

	public int MinScreenWidth = 480;

	public int MinScreenHeight = 320;

	public bool EnforceAspectRatio = true;

	private List<FCon> fakecon = new List<FCon>();

	/// <summary>
	/// Static, so it is shared by every instance; only clearfcon or RemoveFcon take entries out.
	/// </summary>
	private static List<FContainer> allcons = new List<FContainer>();

	public static FutileAspect instance = null;

	private void Start()
	{
	}

	private void aspect()
	{
		if (EnforceMinScreenSize)
		{
			if (Screen.width < MinScreenWidth)
			{
				Screen.SetResolution(MinScreenWidth, Screen.height, Screen.fullScreen);
			}
			if (Screen.height < MinScreenHeight)
			{
				Screen.SetResolution(Screen.width, MinScreenHeight, Screen.fullScreen);
			}
		}
		if (EnforceAspectRatio)
		{
			// Measures the window in 4:3 units. For example, 800x900 gives 200 width units and 300
			// height units, so it counts as too tall and becomes 800x600.
			int widthunits = Screen.width / 4;
			int heightunits = Screen.height / 3;
			if (heightunits > widthunits)
			{
				int units = widthunits;
				if (units < 160)
				{
					units = 160;
				}
				widthunits = units * 4;
				heightunits = units * 3;
				Screen.SetResolution(widthunits, heightunits, Screen.fullScreen);
			}
			// Too wide means more than 1.65 times the height units. For 1920x600 that is 480
			// against 330, so units becomes 200 and the window 800x600. Units never drop below
			// 160, which is 640x480.
			if (widthunits > heightunits * 1.65)
			{
				int units = heightunits;
				if (units < 160)
				{
					units = 160;
				}
				widthunits = units * 4;
				heightunits = units * 3;
				Screen.SetResolution(widthunits, heightunits, Screen.fullScreen);
			}
		}
		screenw = Screen.width;
		screenh = Screen.height;
		// Scale factors relative to the base layout: a 960x640 window with the 480x320 base gives
		// 2.0 on each axis.
		displayw = Convert.ToSingle(screenw) / Convert.ToSingle(ScreenBaseWidth);
		displayh = Convert.ToSingle(screenh) / Convert.ToSingle(ScreenBaseHeight);
		foreach (FContainer allcon in allcons)
		{
			allcon.scaleX = displayw;
			allcon.scaleY = displayh;
		}
	}

	private void Awake()
	{
		instance = this;
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.OSXPlayer)
		{
			EnforceMinScreenSize = true;
			EnforceAspectRatio = true;
		}
		// Runs after the desktop flags are set, so a desktop's first pass enforces both.
		aspect();
	}

	private void Update()
	{
		if (instance == null)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else
		{
			// Screen size is cached at the end of aspect, so sizing reruns only after the window
			// changes.
			if (screenw != Screen.width || screenh != Screen.height)
			{
				aspect();
			}
			foreach (FCon item in fakecon)
			{
				item.Update();
			}
		}
	}

	public static void addfcon(FContainer source)
	{
		// New containers take the current scale at once instead of waiting for the next resize.
		source.scaleX = instance.displayw;
		source.scaleY = instance.displayh;
		allcons.Add(source);
	}

	public static void addfcon(FCon source)
	{
		instance.fakecon.Add(source);
	}

	public static void RemoveFcon(FCon source, FContainer container)
	{
		// Removes from both lists; an argument that was never registered is ignored, since
		// List.Remove then does nothing.
		allcons.Remove(container);
		instance.fakecon.Remove(source);
	}

	public static void clearfcon()
	{
		allcons.Clear();
		instance.fakecon.Clear();
	}

	public static void SetDefaults()
	{
		foreach (FCon item in instance.fakecon)
		{
			item.SaveDefaults();
		}
	}

	public static void RestoreDefaults()
	{
		foreach (FCon item in instance.fakecon)
		{
			item.RestoreDefault();
		}
	}

	public static void HideAll()
	{
		foreach (FCon item in instance.fakecon)
		{
			item.HideAll();
		}
	}

	public static float DisplayW()
	{
		return instance.displayw;
	}

	public static float DisplayH()
	{
		return instance.displayh;
	}

	public static void MarkTouchDown()
	{
		foreach (FCon item in instance.fakecon)
		{
			item.marktouchedown();
		}
	}

	public static void ClearTouchDown()
	{
		foreach (FCon item in instance.fakecon)
		{
			item.cleartouchdown();
		}
	}
}
