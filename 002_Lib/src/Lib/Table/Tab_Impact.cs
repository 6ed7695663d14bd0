/// <summary>A row of the Impact table.</summary>
public class Tab_Impact : TabRow
{
}
