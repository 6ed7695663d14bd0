/// <summary>A row of the CombatPetScene table.</summary>
public class Tab_CombatPetScene : TabRow
{
}
