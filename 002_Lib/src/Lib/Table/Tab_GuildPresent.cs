/// <summary>A row of the GuildPresent table.</summary>
public class Tab_GuildPresent : TabRow
{
}
