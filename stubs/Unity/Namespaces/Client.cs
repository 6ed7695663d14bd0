// Stand-in for the namespace Client, which files import and never use.
namespace Client
{
	public static class ClientNamespace
	{
	}
}
