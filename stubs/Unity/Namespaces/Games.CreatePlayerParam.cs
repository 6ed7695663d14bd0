// Stand-in for the namespace Games.CreatePlayerParam, which files import and never use.
namespace Games.CreatePlayerParam
{
	public static class CreatePlayerParamNamespace
	{
	}
}
