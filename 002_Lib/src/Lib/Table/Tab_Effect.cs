/// <summary>A row of the Effect table.</summary>
public class Tab_Effect : TabRow
{
}
