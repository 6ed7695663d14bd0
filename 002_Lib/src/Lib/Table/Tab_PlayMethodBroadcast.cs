/// <summary>A row of the PlayMethodBroadcast table.</summary>
public class Tab_PlayMethodBroadcast : TabRow
{
}
