/// <summary>A row of the ActivityAncientSealProessReward table.</summary>
public class Tab_ActivityAncientSealProessReward : TabRow
{
}
