/// <summary>A row of the TaiGuRelicBase table.</summary>
public class Tab_TaiGuRelicBase : TabRow
{
}
