/// <summary>A row of the GuildBlessBase table.</summary>
public class Tab_GuildBlessBase : TabRow
{
}
