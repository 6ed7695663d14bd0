/// <summary>A row of the RankBonus table.</summary>
public class Tab_RankBonus : TabRow
{
}
