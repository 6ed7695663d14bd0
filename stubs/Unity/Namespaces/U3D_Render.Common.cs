// Stand-in for the namespace U3D_Render.Common, which files import and never use.
namespace U3D_Render.Common
{
	public static class CommonNamespace
	{
	}
}
