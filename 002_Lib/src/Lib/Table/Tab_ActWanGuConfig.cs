/// <summary>A row of the ActWanGuConfig table.</summary>
public class Tab_ActWanGuConfig : TabRow
{
}
