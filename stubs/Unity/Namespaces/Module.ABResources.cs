// Stand-in for the namespace Module.ABResources, which files import and never use.
namespace Module.ABResources
{
	public static class ABResourcesNamespace
	{
	}
}
