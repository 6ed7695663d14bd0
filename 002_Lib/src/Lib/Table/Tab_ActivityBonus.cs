/// <summary>A row of the ActivityBonus table.</summary>
public class Tab_ActivityBonus : TabRow
{
}
