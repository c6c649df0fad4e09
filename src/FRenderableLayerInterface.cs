/*
 * Contract for layers that are updated with an integer depth value.
 */
using UnityEngine;

public interface FRenderableLayerInterface
{
	void Update(int depth);
}
