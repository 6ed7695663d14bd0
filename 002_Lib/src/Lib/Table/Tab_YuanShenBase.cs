/// <summary>A row of the YuanShenBase table.</summary>
public class Tab_YuanShenBase : TabRow
{
}
