/// <summary>A row of the ActZhuTianBaoLun table.</summary>
public class Tab_ActZhuTianBaoLun : TabRow
{
}
