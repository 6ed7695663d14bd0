using UnityEngine;

/// <summary>
/// Takes the logic components (ComponentBase) off the objects under a parent, before a UI fills them again.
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
	}
}
