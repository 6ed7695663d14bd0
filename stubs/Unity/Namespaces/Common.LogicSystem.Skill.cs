// Stand-in for the namespace Common.LogicSystem.Skill, which files import and never use.
namespace Common.LogicSystem.Skill
{
	public static class SkillNamespace
	{
	}
}
