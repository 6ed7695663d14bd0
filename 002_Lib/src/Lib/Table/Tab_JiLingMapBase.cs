/// <summary>A row of the JiLingMapBase table.</summary>
public class Tab_JiLingMapBase : TabRow
{
}
