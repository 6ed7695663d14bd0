/// <summary>A row of the BossInvestType table.</summary>
public class Tab_BossInvestType : TabRow
{
}
