// Stand-in for the namespace Common.ExtraUniversalDelegate, which files import and never use.
namespace Common.ExtraUniversalDelegate
{
	public static class ExtraUniversalDelegateNamespace
	{
	}
}
