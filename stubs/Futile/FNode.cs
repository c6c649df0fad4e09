// Stand-in for Futile's node tree (FNode, FContainer, FStage): not Futile. A node's place and
// scale on the stage come from its parents'; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class FNode
{
	public float x;

	public float y;

	public float scaleX = 1f;

	public float scaleY = 1f;

	public float rotation;

	public float alpha = 1f;

	public bool isVisible = true;

	public FContainer container;

	public float scale
	{
		get
		{
			return scaleX;
		}
		set
		{
			scaleX = value;
			scaleY = value;
		}
	}

	public void SetPosition(Vector2 position)
	{
		x = position.x;
		y = position.y;
	}

	public Vector2 GetPosition()
	{
		return new Vector2(x, y);
	}

	/// <summary>
	/// Last among its siblings, so it shows above them.
	/// </summary>
	public void MoveToFront()
	{
		container.children.Remove(this);
		container.children.Add(this);
	}

	public void MoveToBack()
	{
		container.children.Remove(this);
		container.children.Insert(0, this);
	}

	/// <summary>
	/// A stage point in this node's own coordinates.
	/// </summary>
	public Vector2 GlobalToLocal(Vector2 global)
	{
		Vector2 point = container == null ? global : container.GlobalToLocal(global);
		return new Vector2((point.x - x) / scaleX, (point.y - y) / scaleY);
	}

	/// <summary>
	/// A point in this node's own coordinates on the stage.
	/// </summary>
	public Vector2 LocalToGlobal(Vector2 local)
	{
		Vector2 point = new Vector2(x + local.x * scaleX, y + local.y * scaleY);
		return container == null ? point : container.LocalToGlobal(point);
	}

	public Vector2 GetLocalMousePosition()
	{
		return GlobalToLocal(Futile.instance.ScreenToStage(Input.mousePosition));
	}
}

public class FContainer : FNode
{
	internal List<FNode> children = new List<FNode>();

	public void AddChild(FNode node)
	{
		node.container?.RemoveChild(node);
		children.Add(node);
		node.container = this;
	}

	public void RemoveChild(FNode node)
	{
		if (children.Remove(node))
		{
			node.container = null;
		}
	}

	public void RemoveAllChildren()
	{
		foreach (FNode node in children.ToArray())
		{
			RemoveChild(node);
		}
	}

	public int GetChildCount()
	{
		return children.Count;
	}

	public FNode GetChildAt(int index)
	{
		return children[index];
	}
}

public class FStage : FContainer
{
	public int layer;
}
