// Stand-in for the namespace SoylentGames.VacuumShaders.TerrainToMesh, which files import and never use.
namespace SoylentGames.VacuumShaders.TerrainToMesh
{
	public static class TerrainToMeshNamespace
	{
	}
}
