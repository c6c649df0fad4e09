// Stand-in for Futile's sprites and labels (FSprite, FLabel, FLetterQuad): not Futile. They keep
// what they show and how big it is; nothing is drawn.
using UnityEngine;

public class FSprite : FNode
{
	public FAtlasElement element;

	public Color color = Color.white;

	public FSprite(string elementName)
	{
		element = Futile.atlasManager.GetElementWithName(elementName);
	}

	/// <summary>
	/// The element's size, centred on the sprite's position.
	/// </summary>
	public Rect textureRect => new Rect(-element.sourceSize.x / 2f, -element.sourceSize.y / 2f, element.sourceSize.x, element.sourceSize.y);

	/// <summary>
	/// The shown width; setting it sets scaleX against the element's width.
	/// </summary>
	public float width
	{
		get
		{
			return element.sourceSize.x * scaleX;
		}
		set
		{
			scaleX = value / element.sourceSize.x;
		}
	}

	public float height
	{
		get
		{
			return element.sourceSize.y * scaleY;
		}
		set
		{
			scaleY = value / element.sourceSize.y;
		}
	}
}

public class FLabel : FNode
{
	/// <summary>
	/// The font's size of one letter, the same for every font, as their art is missing.
	/// </summary>
	private const float letterwidth = 25f;

	private const float lineheight = 50f;

	public string fontName;

	public string text;

	public FLabelAlignment alignment;

	public Color color = Color.white;

	public FLabel(string fontName, string text)
	{
		this.fontName = fontName;
		this.text = text;
	}

	/// <summary>
	/// A plain estimate of the text's bounds: one letter width a character, one line high, placed
	/// by the alignment.
	/// </summary>
	public Rect textRect
	{
		get
		{
			float width = text.Length * letterwidth;
			float left = -width / 2f;
			if (alignment == FLabelAlignment.Left)
			{
				left = 0f;
			}
			if (alignment == FLabelAlignment.Right)
			{
				left = -width;
			}
			return new Rect(left, -lineheight / 2f, width, lineheight);
		}
	}
}

public class FLetterQuad
{
}
