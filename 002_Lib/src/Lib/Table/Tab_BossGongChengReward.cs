/// <summary>A row of the BossGongChengReward table.</summary>
public class Tab_BossGongChengReward : TabRow
{
}
