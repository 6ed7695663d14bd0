/// <summary>A row of the CSQXuanSNpc table.</summary>
public class Tab_CSQXuanSNpc : TabRow
{
}
