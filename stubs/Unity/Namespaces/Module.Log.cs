// Stand-in for the namespace Module.Log, which files import and never use.
namespace Module.Log
{
	public static class LogNamespace
	{
	}
}
