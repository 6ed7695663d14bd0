// Stand-in for the namespace Shark.Json, which files import and never use.
namespace Shark.Json
{
	public static class JsonNamespace
	{
	}
}
