/// <summary>A row of the RongYaoSuit table.</summary>
public class Tab_RongYaoSuit : TabRow
{
}
