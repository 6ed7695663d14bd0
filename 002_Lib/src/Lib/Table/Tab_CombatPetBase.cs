/// <summary>A row of the CombatPetBase table.</summary>
public class Tab_CombatPetBase : TabRow
{
}
