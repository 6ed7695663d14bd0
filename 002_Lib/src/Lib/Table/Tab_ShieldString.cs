/// <summary>A row of the ShieldString table.</summary>
public class Tab_ShieldString : TabRow
{
}
