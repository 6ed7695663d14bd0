// Stand-in for the namespace CitySkies.GenericHelpers, which files import and never use.
namespace CitySkies.GenericHelpers
{
	public static class GenericHelpersNamespace
	{
	}
}
