// Stand-in for the namespace Games.SkillSimulator, which files import and never use.
namespace Games.SkillSimulator
{
	public static class SkillSimulatorNamespace
	{
	}
}
