// Stand-in for the namespace Games.UserGuideStep.CustomDefine, which files import and never use.
namespace Games.UserGuideStep.CustomDefine
{
	public static class CustomDefineNamespace
	{
	}
}
