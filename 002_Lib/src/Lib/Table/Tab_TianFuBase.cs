/// <summary>A row of the TianFuBase table.</summary>
public class Tab_TianFuBase : TabRow
{
}
