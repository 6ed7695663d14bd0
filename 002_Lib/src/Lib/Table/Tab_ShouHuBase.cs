/// <summary>A row of the ShouHuBase table.</summary>
public class Tab_ShouHuBase : TabRow
{
}
