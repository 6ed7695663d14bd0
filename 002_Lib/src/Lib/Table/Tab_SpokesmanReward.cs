/// <summary>A row of the SpokesmanReward table.</summary>
public class Tab_SpokesmanReward : TabRow
{
}
