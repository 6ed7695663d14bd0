// Stand-in for the namespace NGUI_Test, which files import and never use.
namespace NGUI_Test
{
	public static class NGUI_TestNamespace
	{
	}
}
