/// <summary>A row of the CopySceneStageDic table.</summary>
public class Tab_CopySceneStageDic : TabRow
{
}
