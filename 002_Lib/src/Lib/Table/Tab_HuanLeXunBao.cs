/// <summary>A row of the HuanLeXunBao table.</summary>
public class Tab_HuanLeXunBao : TabRow
{
}
