/// <summary>A row of the DestinyBaseLevelUp table.</summary>
public class Tab_DestinyBaseLevelUp : TabRow
{
}
