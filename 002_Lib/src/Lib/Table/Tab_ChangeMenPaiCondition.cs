/// <summary>A row of the ChangeMenPaiCondition table.</summary>
public class Tab_ChangeMenPaiCondition : TabRow
{
}
