using System.Collections.Generic;
using Shark;

namespace Games.Item
{
	/// <summary>
	/// Helpers over the item table (FB_CommonItem) and the main player's items: an item id's class, name and
	/// quality, the order that bags sort in, whether an item may be equipped, merged, or offered for auto-equip.
	/// </summary>
	public class ItemTool
	{
		// MenPaiRequire / MinLevelRequire: an item that asks nothing holds this (or 0)
		private const int NoRequire = -1;

		public static EItemClass GetItemClass(int nItemId)
		{
			FB_CommonItem tab = FB_CommonItemProvider.Instance.GetDataById(nItemId);
			if (tab == null)
			{
				return EItemClass.CommonItem;
			}
			return (EItemClass)tab.ClassID;
		}

		public static int GetItemQuality(int nItemId)
		{
			FB_CommonItem tab = FB_CommonItemProvider.Instance.GetDataById(nItemId);
			return tab != null ? tab.Quality : 0;
		}

		// false when the id names no item
		public static bool GetItemNameAndQuality(int nItemId, out string strName, out int nQuality)
		{
			FB_CommonItem tab = FB_CommonItemProvider.Instance.GetDataById(nItemId);
			if (tab == null)
			{
				strName = string.Empty;
				nQuality = 0;
				return false;
			}
			strName = tab.Name;
			nQuality = tab.Quality;
			return true;
		}

		// the model a dropped item lies on the ground as (the item table's DropModel); none: the drop shows its name board only
		public static string GetDropModel(int nItemId)
		{
			FB_CommonItem tab = FB_CommonItemProvider.Instance.GetDataById(nItemId);
			return tab != null && tab.DropModel != null ? tab.DropModel : string.Empty;
		}

		// bag order: the table's sort id, then the better quality first, then the item id, bound ones after unbound
		public static int CompareItem(CItem a, CItem b)
		{
			if (a == b)
			{
				return 0;
			}
			if (a == null || !a.IsValid())
			{
				return 1;
			}
			if (b == null || !b.IsValid())
			{
				return -1;
			}
			int nResult = CompareTab(a.ItemId, b.ItemId);
			if (nResult != 0)
			{
				return nResult;
			}
			return a.BindFlag.CompareTo(b.BindFlag);
		}

		// order of two item ids by their table rows
		public static int CompareTab(int nItemIdA, int nItemIdB)
		{
			FB_CommonItem tabA = FB_CommonItemProvider.Instance.GetDataById(nItemIdA);
			FB_CommonItem tabB = FB_CommonItemProvider.Instance.GetDataById(nItemIdB);
			if (tabA == null || tabB == null)
			{
				if (tabA == tabB)
				{
					return nItemIdA.CompareTo(nItemIdB);
				}
				return tabA == null ? 1 : -1;
			}
			if (tabA.SortId != tabB.SortId)
			{
				return tabA.SortId.CompareTo(tabB.SortId);
			}
			if (tabA.Quality != tabB.Quality)
			{
				return tabB.Quality.CompareTo(tabA.Quality);
			}
			return nItemIdA.CompareTo(nItemIdB);
		}

		public static void ItemSort(List<CItem> list)
		{
			if (list == null)
			{
				return;
			}
			list.Sort(CompareItem);
		}

		// the bag's own sort; bAllItemTab: the bag shows every tab, so everything is sorted as one list
		public static void ItemSortOfUIBag(List<CItem> list, bool bAllItemTab)
		{
			ItemSort(list);
		}

		// the same item, same binding, and room left on the stack
		public static bool CanMergeItem(CItem a, CItem b)
		{
			if (a == null || b == null || a == b || !a.IsValid() || !b.IsValid())
			{
				return false;
			}
			if (a.ItemId != b.ItemId || a.BindFlag != b.BindFlag)
			{
				return false;
			}
			FB_CommonItem tab = a.GetCommonItemTab;
			return tab != null && tab.MaxStackSize > 1 && !a.IsItemFull() && !b.IsItemFull();
		}

		// an equipment whose level and school (門派) the main player meets
		public static bool CanEquipItem(CItem item)
		{
			if (item == null || !item.IsValid() || !item.IsEquipMent())
			{
				return false;
			}
			FB_CommonItem tab = item.GetCommonItemTab;
			if (tab == null)
			{
				return false;
			}
			RoleAttrData attr = GameManager.gameManager.PlayerDataPool.AttrData;
			if (tab.MinLevelRequire > 0 && attr.Level < tab.MinLevelRequire)
			{
				return false;
			}
			if (tab.MaxLevelRequire > 0 && attr.Level > tab.MaxLevelRequire)
			{
				return false;
			}
			if (tab.MenPaiRequire != NoRequire && tab.MenPaiRequire != 0 && tab.MenPaiRequire != attr.MenPai)
			{
				return false;
			}
			return true;
		}

		// an equipped item comes off when there is room for it in the bag
		public static bool CanUnEquipItem(CItem item)
		{
			if (item == null || !item.IsValid())
			{
				return false;
			}
			CItemContainer backPack = GameManager.gameManager.PlayerDataPool.BackPack;
			return backPack.GetItemCount() < backPack.ContainerSize;
		}

		// the equipped items that soul infusion (注魂) works on
		public static List<CItem> GetZhuHunEquipList()
		{
			List<CItem> list = new List<CItem>();
			List<CItem> equips = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
			for (int i = 0; i < equips.Count; i++)
			{
				if (equips[i] != null && equips[i].IsValid() && equips[i].IsEquipMent())
				{
					list.Add(equips[i]);
				}
			}
			return list;
		}

		// auto-equip offers the new equipment when it is another item than the one worn and beats it
		public static bool IsShowEquip(CItem vNew, CItem vOld)
		{
			if (vNew == null || !vNew.IsValid() || !CanEquipItem(vNew))
			{
				return false;
			}
			if (vOld == null || !vOld.IsValid())
			{
				return true;
			}
			return vNew.ItemGuid != vOld.ItemGuid && vNew.GetCombatValue() > vOld.GetCombatValue();
		}

		public static bool IsShowZhanJia(SMDShenWangEquip vNew, SMDShenWangEquip vOld)
		{
			if (vNew == null)
			{
				return false;
			}
			if (vOld == null)
			{
				return true;
			}
			ZhanJiaData data = GameManager.gameManager.PlayerDataPool.ZhanJiaData;
			return vNew.Guid != vOld.Guid && data.GetEquipCombat(vNew) > data.GetEquipCombat(vOld);
		}
	}
}
