/// <summary>A row of the GuildFormationLevel table.</summary>
public class Tab_GuildFormationLevel : TabRow
{
}
