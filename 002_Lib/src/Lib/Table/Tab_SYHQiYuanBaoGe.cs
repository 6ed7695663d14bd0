/// <summary>A row of the SYHQiYuanBaoGe table.</summary>
public class Tab_SYHQiYuanBaoGe : TabRow
{
}
