/// <summary>A row of the ArenaReward table.</summary>
public class Tab_ArenaReward : TabRow
{
}
