// Stand-in for the namespace Cutscene, which files import and never use.
namespace Cutscene
{
	public static class CutsceneNamespace
	{
	}
}
