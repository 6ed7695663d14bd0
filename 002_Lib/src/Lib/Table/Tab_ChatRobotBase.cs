/// <summary>A row of the ChatRobotBase table.</summary>
public class Tab_ChatRobotBase : TabRow
{
}
