// Stand-in for the namespace Games.AchievementData, which files import and never use.
namespace Games.AchievementData
{
	public static class AchievementDataNamespace
	{
	}
}
