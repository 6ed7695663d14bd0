using UnityEngine;

/// <summary>
/// Lets a mesh (a 3D effect or material quad inside the UI) be drawn in a named sorting layer and order, as set on
/// the prefab: applied to the renderer on the same object when it wakes, and again when changed through Apply.
/// </summary>
public class SortingLayerExposed : MonoBehaviour
{
	public string SortingLayerName = "Default";
	public int SortingOrder = 0;

	public void Awake()
	{
		Apply();
	}

	public void Apply()
	{
		Renderer r = GetComponent<Renderer>();
		if (r == null)
		{
			return;
		}
		r.sortingLayerName = SortingLayerName;
		r.sortingOrder = SortingOrder;
	}
}
