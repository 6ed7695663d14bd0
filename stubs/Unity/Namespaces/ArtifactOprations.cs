// Stand-in for the namespace ArtifactOprations, which files import and never use.
namespace ArtifactOprations
{
	public static class ArtifactOprationsNamespace
	{
	}
}
