// Stand-in for the namespace ConfigDynamic, which files import and never use.
namespace ConfigDynamic
{
	public static class ConfigDynamicNamespace
	{
	}
}
