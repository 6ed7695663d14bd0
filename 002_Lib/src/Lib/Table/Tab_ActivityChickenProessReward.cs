/// <summary>A row of the ActivityChickenProessReward table.</summary>
public class Tab_ActivityChickenProessReward : TabRow
{
}
