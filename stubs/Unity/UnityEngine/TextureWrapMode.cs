// Stand-in for UnityEngine.TextureWrapMode.
namespace UnityEngine
{
	public enum TextureWrapMode
	{
		Repeat = 0,
		Clamp = 1
	}
}
