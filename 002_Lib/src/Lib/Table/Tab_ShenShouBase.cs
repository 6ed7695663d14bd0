/// <summary>A row of the ShenShouBase table.</summary>
public class Tab_ShenShouBase : TabRow
{
}
