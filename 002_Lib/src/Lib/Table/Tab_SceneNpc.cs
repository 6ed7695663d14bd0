/// <summary>A row of the SceneNpc table.</summary>
public class Tab_SceneNpc : TabRow
{
}
