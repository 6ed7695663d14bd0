// Stand-in for the namespace Games.DetailUI, which files import and never use.
namespace Games.DetailUI
{
	public static class DetailUINamespace
	{
	}
}
