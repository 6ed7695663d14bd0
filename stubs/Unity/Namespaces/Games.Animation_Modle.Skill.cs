// Stand-in for the namespace Games.Animation_Modle.Skill, which files import and never use.
namespace Games.Animation_Modle.Skill
{
	public static class SkillNamespace
	{
	}
}
