/// <summary>A row of the StarSoulSkill table.</summary>
public class Tab_StarSoulSkill : TabRow
{
}
