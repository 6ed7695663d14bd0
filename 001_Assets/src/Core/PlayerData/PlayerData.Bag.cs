/*
 * Keeps the main player's backpack capacity equal to the default slots plus the unlocked slots. It
 * also holds the equipment container, built with 8, and an overflow backpack.
 */
using Games.Item;

/// <summary>
/// 主角的背包、身上装备和临时背包。
/// </summary>
public partial class PlayerData
{
	// 背包：格子数 = 默认格子 + 元宝解锁的格子
	public CItemContainer m_oBackPack = new CItemContainer(0);
	public CItemContainer BackPack
	{
		get { return m_oBackPack; }
	}
	private int m_nBagSizeDefault = 0;
	public int BagSizeDefault
	{
		get { return m_nBagSizeDefault; }
		set
		{
			m_nBagSizeDefault = value;
			// Both setters push the new sum into the container. Setting default 40 and then
			// unlocked 10 leaves ContainerSize at 50.
			m_oBackPack.ContainerSize = TotalBagSize;
		}
	}
	private int m_nBagSizeYBUnlock = 0;
	public int BagSizeYBUnlock
	{
		get { return m_nBagSizeYBUnlock; }
		set
		{
			m_nBagSizeYBUnlock = value;
			m_oBackPack.ContainerSize = TotalBagSize;
		}
	}
	public int TotalBagSize
	{
		get { return m_nBagSizeDefault + m_nBagSizeYBUnlock; }
	}

	// 身上的装备（一套 8 个部位）
	public CItemContainer EquipPack = new CItemContainer(8);
	// 临时背包：放不进背包的物品先放这里
	public CItemContainer TmpBackPack = new CItemContainer(0);
}
