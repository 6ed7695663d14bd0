/// <summary>A row of the TianCiHongFuBase table.</summary>
public class Tab_TianCiHongFuBase : TabRow
{
}
