/// <summary>A row of the LingBaoQiLing table.</summary>
public class Tab_LingBaoQiLing : TabRow
{
}
