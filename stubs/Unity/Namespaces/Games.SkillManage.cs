// Stand-in for the namespace Games.SkillManage, which files import and never use.
namespace Games.SkillManage
{
	public static class SkillManageNamespace
	{
	}
}
