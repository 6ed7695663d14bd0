// Stand-in for the namespace JaldeLio, which files import and never use.
namespace JaldeLio
{
	public static class JaldeLioNamespace
	{
	}
}
