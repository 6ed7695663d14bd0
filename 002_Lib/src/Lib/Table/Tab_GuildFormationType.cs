/// <summary>A row of the GuildFormationType table.</summary>
public class Tab_GuildFormationType : TabRow
{
}
