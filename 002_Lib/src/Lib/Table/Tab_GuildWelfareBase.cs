/// <summary>A row of the GuildWelfareBase table.</summary>
public class Tab_GuildWelfareBase : TabRow
{
}
