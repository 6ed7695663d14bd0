/// <summary>A row of the SYHJianBaoGe table.</summary>
public class Tab_SYHJianBaoGe : TabRow
{
}
