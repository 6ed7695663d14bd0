/// <summary>A row of the PetBattleSkill table.</summary>
public class Tab_PetBattleSkill : TabRow
{
}
