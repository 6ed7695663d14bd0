// Stand-in for the namespace ShaderUtils, which files import and never use.
namespace ShaderUtils
{
	public static class ShaderUtilsNamespace
	{
	}
}
