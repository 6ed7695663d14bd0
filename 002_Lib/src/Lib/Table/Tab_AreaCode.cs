/// <summary>A row of the AreaCode table.</summary>
public class Tab_AreaCode : TabRow
{
}
