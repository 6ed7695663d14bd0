/// <summary>A row of the GuildBase table.</summary>
public class Tab_GuildBase : TabRow
{
}
