/// <summary>A row of the CharMount table.</summary>
public class Tab_CharMount : TabRow
{
}
