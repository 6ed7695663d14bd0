// Stand-in for the namespace Games.AztecDance, which files import and never use.
namespace Games.AztecDance
{
	public static class AztecDanceNamespace
	{
	}
}
