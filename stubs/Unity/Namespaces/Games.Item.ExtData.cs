// Stand-in for the namespace Games.Item.ExtData, which files import and never use.
namespace Games.Item.ExtData
{
	public static class ExtDataNamespace
	{
	}
}
