/*
 * Contract for objects that handle an array of touches in one call.
 */
using UnityEngine;

public interface FMultiTouchableInterface
{	
	void HandleMultiTouch (FTouch[] touches);
}
