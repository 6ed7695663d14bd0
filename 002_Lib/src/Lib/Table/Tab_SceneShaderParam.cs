/// <summary>A row of the SceneShaderParam table.</summary>
public class Tab_SceneShaderParam : TabRow
{
}
