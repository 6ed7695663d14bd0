/// <summary>A row of the XingYunMission table.</summary>
public class Tab_XingYunMission : TabRow
{
}
