/// <summary>A row of the CombatPetReward table.</summary>
public class Tab_CombatPetReward : TabRow
{
}
