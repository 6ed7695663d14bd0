/// <summary>A row of the OldGodSuitBase table.</summary>
public class Tab_OldGodSuitBase : TabRow
{
}
