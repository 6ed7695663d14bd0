/// <summary>A row of the YuanShenShowExp table.</summary>
public class Tab_YuanShenShowExp : TabRow
{
}
