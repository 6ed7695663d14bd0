// Stand-in for the namespace Com.Game.Data, which files import and never use.
namespace Com.Game.Data
{
	public static class DataNamespace
	{
	}
}
