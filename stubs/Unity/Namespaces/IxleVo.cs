// Stand-in for the namespace IxleVo, which files import and never use.
namespace IxleVo
{
	public static class IxleVoNamespace
	{
	}
}
