/// <summary>A row of the DestinyBloodSkillDes table.</summary>
public class Tab_DestinyBloodSkillDes : TabRow
{
}
