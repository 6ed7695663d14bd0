/// <summary>A row of the ShenQiRenZhuType table.</summary>
public class Tab_ShenQiRenZhuType : TabRow
{
}
