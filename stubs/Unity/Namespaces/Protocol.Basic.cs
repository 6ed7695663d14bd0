// Stand-in for the namespace Protocol.Basic, which files import and never use.
namespace Protocol.Basic
{
	public static class BasicNamespace
	{
	}
}
