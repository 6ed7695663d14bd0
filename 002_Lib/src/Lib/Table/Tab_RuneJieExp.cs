/// <summary>A row of the RuneJieExp table.</summary>
public class Tab_RuneJieExp : TabRow
{
}
