// Stand-in for the namespace Games.CustomLogicData, which files import and never use.
namespace Games.CustomLogicData
{
	public static class CustomLogicDataNamespace
	{
	}
}
