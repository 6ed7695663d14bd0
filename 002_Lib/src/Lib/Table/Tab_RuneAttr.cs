/// <summary>A row of the RuneAttr table.</summary>
public class Tab_RuneAttr : TabRow
{
}
