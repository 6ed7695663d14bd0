/// <summary>A row of the ShenQiRenZhuClass table.</summary>
public class Tab_ShenQiRenZhuClass : TabRow
{
}
