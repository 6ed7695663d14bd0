/// <summary>A row of the Robot table.</summary>
public class Tab_Robot : TabRow
{
}
