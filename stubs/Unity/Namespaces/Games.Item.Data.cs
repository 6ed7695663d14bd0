// Stand-in for the namespace Games.Item.Data, which files import and never use.
namespace Games.Item.Data
{
	public static class DataNamespace
	{
	}
}
