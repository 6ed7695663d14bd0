// Stand-in for the namespace Foundation.GameCommon, which files import and never use.
namespace Foundation.GameCommon
{
	public static class GameCommonNamespace
	{
	}
}
