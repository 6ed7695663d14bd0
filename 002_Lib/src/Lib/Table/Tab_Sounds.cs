/// <summary>A row of the Sounds table.</summary>
public class Tab_Sounds : TabRow
{
}
