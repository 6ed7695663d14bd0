/// <summary>A row of the CopySceneTowerSkill table.</summary>
public class Tab_CopySceneTowerSkill : TabRow
{
}
