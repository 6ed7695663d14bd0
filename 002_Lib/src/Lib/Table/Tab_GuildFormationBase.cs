/// <summary>A row of the GuildFormationBase table.</summary>
public class Tab_GuildFormationBase : TabRow
{
}
