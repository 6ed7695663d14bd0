/// <summary>A row of the CommonItem table.</summary>
public class Tab_CommonItem : TabRow
{
}
