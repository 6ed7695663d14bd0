/// <summary>A row of the ShenYuFengHaoBase table.</summary>
public class Tab_ShenYuFengHaoBase : TabRow
{
}
