// Stand-in for the namespace datetime, which files import and never use.
namespace datetime
{
	public static class datetimeNamespace
	{
	}
}
