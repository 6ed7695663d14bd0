// Stand-in for the namespace GameUI.MainCity.ToolAssist.TheDestiny, which files import and never use.
namespace GameUI.MainCity.ToolAssist.TheDestiny
{
	public static class TheDestinyNamespace
	{
	}
}
