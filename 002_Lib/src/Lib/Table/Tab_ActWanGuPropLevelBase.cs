/// <summary>A row of the ActWanGuPropLevelBase table.</summary>
public class Tab_ActWanGuPropLevelBase : TabRow
{
}
