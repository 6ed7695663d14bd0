/// <summary>A row of the XingYunBlessing table.</summary>
public class Tab_XingYunBlessing : TabRow
{
}
