// Stand-in for the namespace Games.DiamondCompound, which files import and never use.
namespace Games.DiamondCompound
{
	public static class DiamondCompoundNamespace
	{
	}
}
