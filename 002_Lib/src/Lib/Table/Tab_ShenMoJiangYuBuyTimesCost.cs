/// <summary>A row of the ShenMoJiangYuBuyTimesCost table.</summary>
public class Tab_ShenMoJiangYuBuyTimesCost : TabRow
{
}
