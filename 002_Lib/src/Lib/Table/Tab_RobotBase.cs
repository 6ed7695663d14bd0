/// <summary>A row of the RobotBase table.</summary>
public class Tab_RobotBase : TabRow
{
}
