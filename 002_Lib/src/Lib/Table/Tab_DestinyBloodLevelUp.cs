/// <summary>A row of the DestinyBloodLevelUp table.</summary>
public class Tab_DestinyBloodLevelUp : TabRow
{
}
