/// <summary>A row of the XingYuTicketBonus table.</summary>
public class Tab_XingYuTicketBonus : TabRow
{
}
