/// <summary>A row of the ShenWangZhanJiaPaintingPay table.</summary>
public class Tab_ShenWangZhanJiaPaintingPay : TabRow
{
}
