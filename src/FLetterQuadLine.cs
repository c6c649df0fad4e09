using UnityEngine;

/// <summary>
/// One line of text characters
/// </summary>
public struct FLetterQuadLine
{
	/// <summary>
	/// Bounds of the line, the number of letters in it and one quad per letter.
	/// </summary>
	public Rect bounds;
	public int letterCount;
	public FLetterQuad[] quads;
}
