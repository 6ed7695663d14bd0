// Stand-in for the namespace GameCore.UI_AUTOGEN_ENGINE, which files import and never use.
namespace GameCore.UI_AUTOGEN_ENGINE
{
	public static class UI_AUTOGEN_ENGINENamespace
	{
	}
}
