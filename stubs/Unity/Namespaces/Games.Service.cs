// Stand-in for the namespace Games.Service, which files import and never use.
namespace Games.Service
{
	public static class ServiceNamespace
	{
	}
}
