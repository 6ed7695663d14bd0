// Stand-in for the namespace Games.LogicObj.SkillCore, which files import and never use.
namespace Games.LogicObj.SkillCore
{
	public static class SkillCoreNamespace
	{
	}
}
