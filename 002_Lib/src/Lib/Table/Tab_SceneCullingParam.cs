/// <summary>A row of the SceneCullingParam table.</summary>
public class Tab_SceneCullingParam : TabRow
{
}
