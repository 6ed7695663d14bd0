// Stand-in for the namespace Engine.Utility, which files import and never use.
namespace Engine.Utility
{
	public static class UtilityNamespace
	{
	}
}
