/// <summary>A row of the ZhuangBeiXunBao table.</summary>
public class Tab_ZhuangBeiXunBao : TabRow
{
}
