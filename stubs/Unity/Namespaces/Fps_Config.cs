// Stand-in for the namespace Fps_Config, which files import and never use.
namespace Fps_Config
{
	public static class Fps_ConfigNamespace
	{
	}
}
