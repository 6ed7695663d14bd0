// Stand-in for the namespace Games.NewBackPack, which files import and never use.
namespace Games.NewBackPack
{
	public static class NewBackPackNamespace
	{
	}
}
