/// <summary>A row of the RuneBoxWeight table.</summary>
public class Tab_RuneBoxWeight : TabRow
{
}
