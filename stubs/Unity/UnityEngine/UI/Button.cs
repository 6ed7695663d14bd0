// Stand-in for UnityEngine.UI.Button: a uGUI button; an "OnClick" message (or Press) invokes onClick when interactable.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

		void OnClick() { Press(); }

		void Press()
		{
			if (IsActive() && interactable) onClick.Invoke();
		}
	}
}
