/// <summary>A row of the YunGou table.</summary>
public class Tab_YunGou : TabRow
{
}
