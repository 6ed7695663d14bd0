// Stand-in for the namespace Games.JuLing, which files import and never use.
namespace Games.JuLing
{
	public static class JuLingNamespace
	{
	}
}
