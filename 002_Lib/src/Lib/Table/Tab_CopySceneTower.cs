/// <summary>A row of the CopySceneTower table.</summary>
public class Tab_CopySceneTower : TabRow
{
}
