// Stand-in for the namespace Games.Skill, which files import and never use.
namespace Games.Skill
{
	public static class SkillNamespace
	{
	}
}
