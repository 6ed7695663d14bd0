// Stand-in for the namespace Games.GameModule.Avata, which files import and never use.
namespace Games.GameModule.Avata
{
	public static class AvataNamespace
	{
	}
}
