/*
 * Contract for single-touch handlers: began, moved, ended and canceled callbacks, plus a touch
 * priority.
 */
using UnityEngine;

public interface FSingleTouchableInterface
{
	//Setup
	int touchPriority { get; }
	
	//Input handling
	bool HandleSingleTouchBegan (FTouch touch);
	void HandleSingleTouchMoved (FTouch touch);
	void HandleSingleTouchEnded (FTouch touch);
	void HandleSingleTouchCanceled (FTouch touch);			
}
