/*
 * Answers whether the main player's bags are full; the parameterless form returns true only when
 * both the normal and the temporary bag report no free space.
 */
using Shark;
using Games.Item;

namespace Games.LogicObj
{
	/// <summary>
	/// 主角背包是否已满的简写：不指定物品时看普通背包和临时背包（自动拾取每帧查，不弹提示）；指定物品时弹提示。
	/// </summary>
	public partial class Obj_MainPlayer
	{
		public bool BackPackIsFull()
		{
			CItemContainer backpack = GameManager.gameManager.PlayerDataPool.BackPack;
			CItemContainer tmpBag = GameManager.gameManager.PlayerDataPool.TmpBackPack;
			return backpack.GetCanContainerSize() <= 0 && tmpBag.GetCanContainerSize() <= 0;
		}

		public bool BackPackIsFull(int nItemId)
		{
			return BackPackIsFull(nItemId, true);
		}
	}
}
