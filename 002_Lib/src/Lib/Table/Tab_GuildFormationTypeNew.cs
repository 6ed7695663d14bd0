/// <summary>A row of the GuildFormationTypeNew table.</summary>
public class Tab_GuildFormationTypeNew : TabRow
{
}
