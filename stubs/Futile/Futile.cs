// Stand-in for Futile itself, its start parameters, atlas manager and touch manager: not Futile.
// The renderer is not rebuilt and the art is missing: every element the code names is a blank
// placeholder of one fixed size.
using System.Collections.Generic;
using UnityEngine;

public class Futile : MonoBehaviour
{
	public static Futile instance;

	public static FStage stage;

	public static FAtlasManager atlasManager;

	public Camera camera;

	private Vector2 origin;

	private float displayScale = 1f;

	private void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Makes the stage, the atlas manager and the camera. The stage's origin sits at params.origin
	/// of the screen, at displayScale pixels a stage unit, from the resolution level that fits the
	/// screen's longer side (the largest if none does).
	/// </summary>
	public void Init(FutileParams futileParams)
	{
		origin = futileParams.origin;
		int length = Screen.width > Screen.height ? Screen.width : Screen.height;
		foreach (FResolutionLevel level in futileParams.resLevels)
		{
			displayScale = level.displayScale;
			if (level.maxLength >= length)
			{
				break;
			}
		}
		stage = new FStage();
		atlasManager = new FAtlasManager();
		camera = gameObject.AddComponent<Camera>();
	}

	/// <summary>
	/// A point on the screen, in pixels from the bottom left, on the stage.
	/// </summary>
	public Vector2 ScreenToStage(Vector2 pixel)
	{
		return new Vector2((pixel.x - Screen.width * origin.x) / displayScale, (pixel.y - Screen.height * origin.y) / displayScale);
	}
}

public class FResolutionLevel
{
	public float maxLength;

	public float displayScale;
}

public class FutileParams
{
	public bool shouldLerpToNearestResolutionLevel = true;

	public Vector2 origin = new Vector2(0.5f, 0.5f);

	public List<FResolutionLevel> resLevels = new List<FResolutionLevel>();

	public FutileParams(bool supportsLandscapeLeft, bool supportsLandscapeRight, bool supportsPortrait, bool supportsPortraitUpsideDown)
	{
	}

	public FResolutionLevel AddResolutionLevel(float maxLength, float displayScale, float resourceScale, string resourceSuffix)
	{
		FResolutionLevel level = new FResolutionLevel { maxLength = maxLength, displayScale = displayScale };
		resLevels.Add(level);
		return level;
	}
}

public class FAtlasElement
{
	public string name;

	public Vector2 sourceSize;
}

public class FAtlasManager
{
	/// <summary>
	/// The size of every placeholder element.
	/// </summary>
	private static readonly Vector2 placeholderSize = new Vector2(100f, 100f);

	public void LoadAtlas(string atlasPath)
	{
	}

	public void LoadFont(string name, string elementName, string configPath, float offsetX, float offsetY)
	{
	}

	public FAtlasElement GetElementWithName(string elementName)
	{
		return new FAtlasElement { name = elementName, sourceSize = placeholderSize };
	}
}

public class FTouchManager
{
	/// <summary>
	/// This frame's touches, at their stage positions.
	/// </summary>
	public FTouch[] Update()
	{
		FTouch[] touches = new FTouch[Input.touchCount];
		for (int i = 0; i < touches.Length; i++)
		{
			touches[i].position = Futile.instance.ScreenToStage(Input.touches[i].position);
			touches[i].phase = Input.touches[i].phase;
		}
		return touches;
	}
}
