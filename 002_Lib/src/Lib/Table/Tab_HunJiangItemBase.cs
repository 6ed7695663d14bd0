/// <summary>A row of the HunJiangItemBase table.</summary>
public class Tab_HunJiangItemBase : TabRow
{
}
