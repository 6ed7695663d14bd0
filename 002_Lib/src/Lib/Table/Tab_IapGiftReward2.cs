/// <summary>A row of the IapGiftReward2 table.</summary>
public class Tab_IapGiftReward2 : TabRow
{
}
