// Stand-in for the namespace FMODUnity, which files import and never use.
namespace FMODUnity
{
	public static class FMODUnityNamespace
	{
	}
}
