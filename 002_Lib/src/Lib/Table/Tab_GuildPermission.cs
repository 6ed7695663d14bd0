/// <summary>A row of the GuildPermission table.</summary>
public class Tab_GuildPermission : TabRow
{
}
