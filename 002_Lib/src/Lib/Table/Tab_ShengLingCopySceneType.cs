/// <summary>A row of the ShengLingCopySceneType table.</summary>
public class Tab_ShengLingCopySceneType : TabRow
{
}
