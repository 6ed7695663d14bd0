/// <summary>A row of the GuildActiveBase table.</summary>
public class Tab_GuildActiveBase : TabRow
{
}
