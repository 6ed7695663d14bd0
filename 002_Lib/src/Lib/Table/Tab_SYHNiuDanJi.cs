/// <summary>A row of the SYHNiuDanJi table.</summary>
public class Tab_SYHNiuDanJi : TabRow
{
}
