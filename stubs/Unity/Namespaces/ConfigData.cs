// Stand-in for the namespace ConfigData, which files import and never use.
namespace ConfigData
{
	public static class ConfigDataNamespace
	{
	}
}
