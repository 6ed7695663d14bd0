/// <summary>A row of the HuLingBase table.</summary>
public class Tab_HuLingBase : TabRow
{
}
