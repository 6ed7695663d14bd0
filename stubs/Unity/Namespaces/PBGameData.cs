// Stand-in for the namespace PBGameData, which files import and never use.
namespace PBGameData
{
	public static class PBGameDataNamespace
	{
	}
}
