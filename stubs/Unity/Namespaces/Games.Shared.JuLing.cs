// Stand-in for the namespace Games.Shared.JuLing, which files import and never use.
namespace Games.Shared.JuLing
{
	public static class JuLingNamespace
	{
	}
}
