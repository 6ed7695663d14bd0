/// <summary>A row of the SYHXianShiQiangGou table.</summary>
public class Tab_SYHXianShiQiangGou : TabRow
{
}
