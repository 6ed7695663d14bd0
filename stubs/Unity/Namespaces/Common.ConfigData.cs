// Stand-in for the namespace Common.ConfigData, which files import and never use.
namespace Common.ConfigData
{
	public static class ConfigDataNamespace
	{
	}
}
