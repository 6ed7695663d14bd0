/// <summary>A row of the IapGiftReward table.</summary>
public class Tab_IapGiftReward : TabRow
{
}
