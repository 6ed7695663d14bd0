// Stand-in for the namespace Common.Localization, which files import and never use.
namespace Common.Localization
{
	public static class LocalizationNamespace
	{
	}
}
