/// <summary>A row of the GuildRedPacket table.</summary>
public class Tab_GuildRedPacket : TabRow
{
}
