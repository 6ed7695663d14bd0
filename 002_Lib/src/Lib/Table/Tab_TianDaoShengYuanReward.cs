/// <summary>A row of the TianDaoShengYuanReward table.</summary>
public class Tab_TianDaoShengYuanReward : TabRow
{
}
