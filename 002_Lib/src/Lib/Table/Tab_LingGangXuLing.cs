/// <summary>A row of the LingGangXuLing table.</summary>
public class Tab_LingGangXuLing : TabRow
{
}
