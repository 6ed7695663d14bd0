// Stand-in for UnityEngine.UI.Selectable: a uGUI control that can be interactable.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}
}
