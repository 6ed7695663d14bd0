/// <summary>A row of the JuhunBoxWeight table.</summary>
public class Tab_JuhunBoxWeight : TabRow
{
}
