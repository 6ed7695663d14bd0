// Stand-in for the namespace Newbie, which files import and never use.
namespace Newbie
{
	public static class NewbieNamespace
	{
	}
}
