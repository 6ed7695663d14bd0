// Stand-in for the namespace Games.Seal, which files import and never use.
namespace Games.Seal
{
	public static class SealNamespace
	{
	}
}
