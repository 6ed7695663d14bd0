/// <summary>A row of the SoulPowerLevelUp table.</summary>
public class Tab_SoulPowerLevelUp : TabRow
{
}
