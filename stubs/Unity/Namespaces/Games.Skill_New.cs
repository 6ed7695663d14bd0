// Stand-in for the namespace Games.Skill_New, which files import and never use.
namespace Games.Skill_New
{
	public static class Skill_NewNamespace
	{
	}
}
