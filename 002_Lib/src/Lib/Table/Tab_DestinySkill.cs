/// <summary>A row of the DestinySkill table.</summary>
public class Tab_DestinySkill : TabRow
{
}
