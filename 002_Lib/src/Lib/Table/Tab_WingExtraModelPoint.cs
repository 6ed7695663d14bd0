/// <summary>A row of the WingExtraModelPoint table.</summary>
public class Tab_WingExtraModelPoint : TabRow
{
}
