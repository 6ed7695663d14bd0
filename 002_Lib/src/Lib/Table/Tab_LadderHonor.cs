/// <summary>A row of the LadderHonor table.</summary>
public class Tab_LadderHonor : TabRow
{
}
