/// <summary>A row of the ShenShiBase table.</summary>
public class Tab_ShenShiBase : TabRow
{
}
