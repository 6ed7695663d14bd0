// Stand-in for the namespace Games.Strengthen, which files import and never use.
namespace Games.Strengthen
{
	public static class StrengthenNamespace
	{
	}
}
