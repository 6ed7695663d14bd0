// Stand-in for the namespace Games.SkyNetServer, which files import and never use.
namespace Games.SkyNetServer
{
	public static class SkyNetServerNamespace
	{
	}
}
