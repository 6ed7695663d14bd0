/// <summary>A row of the ShengLingCopySceneLimit table.</summary>
public class Tab_ShengLingCopySceneLimit : TabRow
{
}
