/// <summary>A row of the RuneLevelExp table.</summary>
public class Tab_RuneLevelExp : TabRow
{
}
