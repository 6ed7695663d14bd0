/// <summary>A row of the BossInvest table.</summary>
public class Tab_BossInvest : TabRow
{
}
