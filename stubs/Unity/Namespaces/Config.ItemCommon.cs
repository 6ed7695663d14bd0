// Stand-in for the namespace Config.ItemCommon, which files import and never use.
namespace Config.ItemCommon
{
	public static class ItemCommonNamespace
	{
	}
}
