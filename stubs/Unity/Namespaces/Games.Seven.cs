// Stand-in for the namespace Games.Seven, which files import and never use.
namespace Games.Seven
{
	public static class SevenNamespace
	{
	}
}
