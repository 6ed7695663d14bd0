// Stand-in for the namespace VacuumShaders, which files import and never use.
namespace VacuumShaders
{
	public static class VacuumShadersNamespace
	{
	}
}
