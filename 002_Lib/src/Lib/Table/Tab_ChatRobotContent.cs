/// <summary>A row of the ChatRobotContent table.</summary>
public class Tab_ChatRobotContent : TabRow
{
}
