/// <summary>A row of the BattlefieldCampLevelBuff table.</summary>
public class Tab_BattlefieldCampLevelBuff : TabRow
{
}
