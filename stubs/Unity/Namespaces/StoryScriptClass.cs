// Stand-in for the namespace StoryScriptClass, which files import and never use.
namespace StoryScriptClass
{
	public static class StoryScriptClassNamespace
	{
	}
}
