// Stand-in for the namespace Shark.Net.Http, which files import and never use.
namespace Shark.Net.Http
{
	public static class HttpNamespace
	{
	}
}
