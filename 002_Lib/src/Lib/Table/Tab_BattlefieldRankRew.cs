/// <summary>A row of the BattlefieldRankRew table.</summary>
public class Tab_BattlefieldRankRew : TabRow
{
}
