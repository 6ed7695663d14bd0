/// <summary>A row of the SceneGroupPoint table.</summary>
public class Tab_SceneGroupPoint : TabRow
{
}
