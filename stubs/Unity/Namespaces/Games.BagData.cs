// Stand-in for the namespace Games.BagData, which files import and never use.
namespace Games.BagData
{
	public static class BagDataNamespace
	{
	}
}
