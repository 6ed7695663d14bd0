// Stand-in for the namespace Games.Support.Define, which files import and never use.
namespace Games.Support.Define
{
	public static class DefineNamespace
	{
	}
}
