// Stand-in for the namespace SignalRServer, which files import and never use.
namespace SignalRServer
{
	public static class SignalRServerNamespace
	{
	}
}
