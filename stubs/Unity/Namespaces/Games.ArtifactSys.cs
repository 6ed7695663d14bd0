// Stand-in for the namespace Games.ArtifactSys, which files import and never use.
namespace Games.ArtifactSys
{
	public static class ArtifactSysNamespace
	{
	}
}
