// Stand-in for the namespace Games.SkillAnd07, which files import and never use.
namespace Games.SkillAnd07
{
	public static class SkillAnd07Namespace
	{
	}
}
