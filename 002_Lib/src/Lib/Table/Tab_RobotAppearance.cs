/// <summary>A row of the RobotAppearance table.</summary>
public class Tab_RobotAppearance : TabRow
{
}
