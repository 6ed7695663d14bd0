/// <summary>A row of the HunJiangShangZhen table.</summary>
public class Tab_HunJiangShangZhen : TabRow
{
}
