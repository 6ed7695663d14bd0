// Stand-in for UnityEngine.UI.Image: a uGUI image (sprite, colour, fill); nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public float fillAmount { get; set; } = 1f;
	}
}
