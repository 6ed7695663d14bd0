// Stand-in for the namespace CSCommon.CSDefine, which files import and never use.
namespace CSCommon.CSDefine
{
	public static class CSDefineNamespace
	{
	}
}
