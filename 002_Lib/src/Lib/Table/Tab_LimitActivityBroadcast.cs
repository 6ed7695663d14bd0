/// <summary>A row of the LimitActivityBroadcast table.</summary>
public class Tab_LimitActivityBroadcast : TabRow
{
}
