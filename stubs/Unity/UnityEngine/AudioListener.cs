// Stand-in for UnityEngine.AudioListener: keeps its flags; hears nothing.
namespace UnityEngine
{
	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}
