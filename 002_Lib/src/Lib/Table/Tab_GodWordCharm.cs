/// <summary>A row of the GodWordCharm table.</summary>
public class Tab_GodWordCharm : TabRow
{
}
