/// <summary>A row of the LingGangStepBase table.</summary>
public class Tab_LingGangStepBase : TabRow
{
}
