/// <summary>A row of the GuildBoss table.</summary>
public class Tab_GuildBoss : TabRow
{
}
