/// <summary>A row of the HunGeBase table.</summary>
public class Tab_HunGeBase : TabRow
{
}
