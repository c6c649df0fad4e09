/*
 * Holds a position, rotation and local scale as one value type.
 */
using UnityEngine;

public struct FStageTransform
{
	public Vector3 position;
	public Quaternion rotation;
	public Vector3 localScale;
}
