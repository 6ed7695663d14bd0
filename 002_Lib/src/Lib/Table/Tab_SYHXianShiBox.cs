/// <summary>A row of the SYHXianShiBox table.</summary>
public class Tab_SYHXianShiBox : TabRow
{
}
