/// <summary>A row of the TianJiBaoGe table.</summary>
public class Tab_TianJiBaoGe : TabRow
{
}
