/// <summary>A row of the SYHTianXingBaoGe table.</summary>
public class Tab_SYHTianXingBaoGe : TabRow
{
}
