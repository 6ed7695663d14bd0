// Stand-in for the namespace Games.SkillSys, which files import and never use.
namespace Games.SkillSys
{
	public static class SkillSysNamespace
	{
	}
}
