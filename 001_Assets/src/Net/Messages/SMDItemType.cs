/*
 * Server item type codes; only the value 9 is defined here.
 */
namespace Shark
{
	// 服务器物品类型
	public enum SMDItemType
	{
		ItemType_JieYuanMaterial = 9,
	}
}
