/// <summary>A row of the CopySceneLimit table.</summary>
public class Tab_CopySceneLimit : TabRow
{
}
