// Stand-in for the namespace Sharks, which files import and never use.
namespace Sharks
{
	public static class SharksNamespace
	{
	}
}
