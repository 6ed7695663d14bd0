/// <summary>
/// 物品格子显示方式的编号（Utils.GetBitNumOfItemShowTypeList 的参数）。代码里没有定值，按名字排序给号。
/// </summary>
public static class KItemShowType
{
	public const int eItemShowType_Star = 0;
}
