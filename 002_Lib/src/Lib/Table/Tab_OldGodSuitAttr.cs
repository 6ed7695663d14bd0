/// <summary>A row of the OldGodSuitAttr table.</summary>
public class Tab_OldGodSuitAttr : TabRow
{
}
