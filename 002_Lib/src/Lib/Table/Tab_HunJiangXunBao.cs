/// <summary>A row of the HunJiangXunBao table.</summary>
public class Tab_HunJiangXunBao : TabRow
{
}
