using UnityEngine;

/// <summary>
/// Clears a parent before a UI fills it again: the logic components (ComponentBase) under it are taken off and its
/// children destroyed (callers add new children, or test that none is left).
/// </summary>
public class ComponentTools
{
	public static void DestroyChildrenComponents(Transform parent, ComponentBase owner)
	{
		if (parent == null)
		{
			return;
		}
		ComponentBase[] comps = parent.GetComponentsInChildren<ComponentBase>(true);
		for (int i = 0; i < comps.Length; i++)
		{
			if (comps[i] != owner && comps[i].transform != parent)
			{
				ComponentFactory.Inst.RemoveComponent(comps[i]);
			}
		}
		parent.DestroyChildren();
	}
}
