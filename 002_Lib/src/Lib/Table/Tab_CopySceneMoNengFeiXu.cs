/// <summary>A row of the CopySceneMoNengFeiXu table.</summary>
public class Tab_CopySceneMoNengFeiXu : TabRow
{
}
