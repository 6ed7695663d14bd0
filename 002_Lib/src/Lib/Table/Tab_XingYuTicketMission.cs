/// <summary>A row of the XingYuTicketMission table.</summary>
public class Tab_XingYuTicketMission : TabRow
{
}
