/// <summary>
/// 得到单件物品（结缘物、聚魂……一次一件）时的飘字。
/// </summary>
public partial class MessageTipManager
{
	/// <summary>
	/// Calls the two-argument overload with 1 as its second argument.
	/// </summary>
	public static void ShowItemTips(int nItemId)
	{
		ShowItemTips(nItemId, 1);
	}
}
