// Stand-in for the namespace Shark.Net.Command, which files import and never use.
namespace Shark.Net.Command
{
	public static class CommandNamespace
	{
	}
}
