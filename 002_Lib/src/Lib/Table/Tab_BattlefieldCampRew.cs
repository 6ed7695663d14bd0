/// <summary>A row of the BattlefieldCampRew table.</summary>
public class Tab_BattlefieldCampRew : TabRow
{
}
