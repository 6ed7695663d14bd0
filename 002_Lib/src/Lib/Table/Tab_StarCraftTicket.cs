/// <summary>A row of the StarCraftTicket table.</summary>
public class Tab_StarCraftTicket : TabRow
{
}
