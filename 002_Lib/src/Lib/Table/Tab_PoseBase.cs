/// <summary>A row of the PoseBase table.</summary>
public class Tab_PoseBase : TabRow
{
}
