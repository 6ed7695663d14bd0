/// <summary>A row of the SceneClass table.</summary>
public class Tab_SceneClass : TabRow
{
}
