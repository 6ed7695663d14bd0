// Stand-in for UnityEngine.EventSystems.PointerEventData: where a pointer event happened.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public GameObject pointerPress { get; set; }
		public int clickCount { get; set; }
	}
}
