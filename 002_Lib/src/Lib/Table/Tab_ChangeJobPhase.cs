/// <summary>A row of the ChangeJobPhase table.</summary>
public class Tab_ChangeJobPhase : TabRow
{
}
