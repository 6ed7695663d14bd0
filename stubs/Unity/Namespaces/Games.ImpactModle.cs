// Stand-in for the namespace Games.ImpactModle, which files import and never use.
namespace Games.ImpactModle
{
	public static class ImpactModleNamespace
	{
	}
}
