// Stand-in for the namespace VacuumShaders.CurvedWorld, which files import and never use.
namespace VacuumShaders.CurvedWorld
{
	public static class CurvedWorldNamespace
	{
	}
}
