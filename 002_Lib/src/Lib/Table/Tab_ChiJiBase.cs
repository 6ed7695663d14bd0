/// <summary>A row of the ChiJiBase table.</summary>
public class Tab_ChiJiBase : TabRow
{
}
