/// <summary>A row of the ShenWangZhanJiaCsShop table.</summary>
public class Tab_ShenWangZhanJiaCsShop : TabRow
{
}
