/// <summary>A row of the SYHFestivalCarnivalReward table.</summary>
public class Tab_SYHFestivalCarnivalReward : TabRow
{
}
