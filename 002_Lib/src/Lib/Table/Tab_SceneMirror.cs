/// <summary>A row of the SceneMirror table.</summary>
public class Tab_SceneMirror : TabRow
{
}
