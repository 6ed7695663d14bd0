/*
 * Keeps one container's items as a list with a slot limit: server messages add, merge, replace and
 * delete items by guid, and UI reads count them by data id, bind flag or equip component. The
 * different add methods handle duplicates differently: common items merge counts, equips replace
 * the earlier entry, and the temporary adds append without any checks. Equip lookups take their
 * component from each item's FB_EquipAttr, and a ring's place is its order among the rings in the
 * list.
 */
using System.Collections.Generic;
using Shark;

namespace Games.Item
{
	/// <summary>
	/// 物品容器（背包、身上装备、临时背包、仓库 ...）：按物品 GUID 记物品，服务器的物品消息增删，界面读取。
	/// ContainerSize 是格子数，GetCanContainerSize 是还空着的格子数。
	/// </summary>
	public class CItemContainer
	{
		/// <summary>
		/// Public, and returned as-is by ItemList and GetList, so callers change the stored list
		/// itself.
		/// </summary>
		public List<CItem> m_Items = new List<CItem>();
		private int m_nContainerSize;

		public CItemContainer(int nContainerSize)
		{
			m_nContainerSize = nContainerSize;
		}

		public List<CItem> ItemList
		{
			get { return m_Items; }
		}

		public int ContainerSize
		{
			get { return m_nContainerSize; }
			set { m_nContainerSize = value; }
		}

		public List<CItem> GetList()
		{
			return m_Items;
		}

		public int GetItemCount()
		{
			return m_Items.Count;
		}

		public CItem GetItem(int nIndex)
		{
			if (nIndex < 0 || nIndex >= m_Items.Count)
			{
				return null;
			}
			return m_Items[nIndex];
		}

		// 还能放下几格
		public int GetCanContainerSize()
		{
			// Can fall below zero, because AddEquip, UpdateItem, Insert2List and the temporary
			// adds append without checking the size.
			return m_nContainerSize - m_Items.Count;
		}

		public void ClearItem()
		{
			m_Items.Clear();
		}

		public CItem GetItemByGuid(long lGuid)
		{
			for (int i = 0; i < m_Items.Count; i++)
			{
				if (m_Items[i].ItemGuid == lGuid)
				{
					return m_Items[i];
				}
			}
			return null;
		}

		public CItem GetItemByItemId(int nItemId)
		{
			for (int i = 0; i < m_Items.Count; i++)
			{
				if (m_Items[i].ItemId == nItemId)
				{
					return m_Items[i];
				}
			}
			return null;
		}

		public CItem GetBindItemByItemId(int nItemId)
		{
			for (int i = 0; i < m_Items.Count; i++)
			{
				if (m_Items[i].ItemId == nItemId && m_Items[i].BindFlag)
				{
					return m_Items[i];
				}
			}
			return null;
		}

		public bool IsHaveItem(int nItemId)
		{
			return GetItemByItemId(nItemId) != null;
		}

		// 同一种物品（表格 ID）的总数
		public int GetItemCountByDataId(int nItemId)
		{
			int nCount = 0;
			for (int i = 0; i < m_Items.Count; i++)
			{
				if (m_Items[i].ItemId == nItemId)
				{
					nCount += m_Items[i].ItemCount;
				}
			}
			return nCount;
		}

		public int GetBindItemCountByDataId(int nItemId)
		{
			int nCount = 0;
			for (int i = 0; i < m_Items.Count; i++)
			{
				if (m_Items[i].ItemId == nItemId && m_Items[i].BindFlag)
				{
					nCount += m_Items[i].ItemCount;
				}
			}
			return nCount;
		}

		public int GetUnBindItemCountByDataId(int nItemId)
		{
			int nCount = 0;
			for (int i = 0; i < m_Items.Count; i++)
			{
				if (m_Items[i].ItemId == nItemId && !m_Items[i].BindFlag)
				{
					nCount += m_Items[i].ItemCount;
				}
			}
			return nCount;
		}

		// 放入一件物品：同一个 GUID 已经在容器里就叠加数量，否则占一格
		public void AddItem(CItem item)
		{
			AddItem(item, item == null ? 0 : item.ItemCount);
		}

		/// <summary>
		/// The stored count is replaced by nCount. For example, an item that carries 5 added with
		/// nCount 2 is stored with 2. A different object with the same guid only has nCount added
		/// to the existing entry, and the very same object leaves the count unchanged.
		/// </summary>
		public void AddItem(CItem item, int nCount)
		{
			if (item == null)
			{
				return;
			}
			CItem old = GetItemByGuid(item.ItemGuid);
			if (old != null)
			{
				if (old != item)
				{
					old.ItemCount += nCount;
				}
				return;
			}
			item.ItemCount = nCount;
			m_Items.Add(item);
		}

		// 服务器下发的普通物品：叠到已有的同 GUID 物品上，或占一个空格；放不下的数量由 nLeftCount 带回
		public CItem AddItem(SMDComItem nItem, out int nLeftCount)
		{
			nLeftCount = 0;
			CItem old = GetItemByGuid(nItem.ItemGuid);
			// Merging ignores ContainerSize, so stacking onto an existing guid succeeds even when
			// the container is full.
			if (old != null)
			{
				old.ItemCount += nItem.ItemCount;
				return old;
			}
			CItem item = new CItem(nItem);
			// There is no partial add: when no slot is free, the whole count comes back in
			// nLeftCount and the returned item is not in the container.
			if (GetCanContainerSize() <= 0)
			{
				nLeftCount = nItem.ItemCount;
				return item;
			}
			m_Items.Add(item);
			return item;
		}

		// 服务器下发的一件普通物品（拆分出的新堆等），放不下的数量不管
		public CItem AddItem(SMDComItem nItem)
		{
			int nLeftCount;
			return AddItem(nItem, out nLeftCount);
		}

		public void AddItem(List<SMDComItem> lstItem)
		{
			if (lstItem == null)
			{
				return;
			}
			int nLeftCount;
			for (int i = 0; i < lstItem.Count; i++)
			{
				AddItem(lstItem[i], out nLeftCount);
			}
		}

		public CItem AddEquip(SMDEquipItem nEquip)
		{
			// Replaces the entry rather than merging counts. The new item goes to the end of the
			// list, which can change a ring's index in GetEquipRingIdx.
			CItem old = GetItemByGuid(nEquip.ItemGuid);
			if (old != null)
			{
				m_Items.Remove(old);
			}
			CItem item = new CItem(nEquip);
			m_Items.Add(item);
			return item;
		}

		public void AddItem(List<SMDEquipItem> lstEquip)
		{
			if (lstEquip == null)
			{
				return;
			}
			for (int i = 0; i < lstEquip.Count; i++)
			{
				AddEquip(lstEquip[i]);
			}
		}

		// 临时背包：服务器给什么就放什么，不看格子数
		public void AddTmpComItem(List<SMDComItem> lstItem)
		{
			if (lstItem == null)
			{
				return;
			}
			for (int i = 0; i < lstItem.Count; i++)
			{
				m_Items.Add(new CItem(lstItem[i]));
			}
		}

		public void AddTmpEquipItem(List<SMDEquipItem> lstEquip)
		{
			if (lstEquip == null)
			{
				return;
			}
			for (int i = 0; i < lstEquip.Count; i++)
			{
				m_Items.Add(new CItem(lstEquip[i]));
			}
		}

		// 临时背包按物品 ID 排
		public void SortTmpItem()
		{
			m_Items.Sort((a, b) => a.ItemId.CompareTo(b.ItemId));
		}

		public void Insert2List(int nIndex, CItem item)
		{
			// An index outside 0..Count appends instead of throwing.
			if (nIndex < 0 || nIndex > m_Items.Count)
			{
				m_Items.Add(item);
				return;
			}
			m_Items.Insert(nIndex, item);
		}

		// 减少数量，减到 0 拿掉这一格
		// 去掉 nCount 个：数量减到 0 的物品移出容器；返回被删的物品（调用方常把它放进另一个容器），找不到返回 null
		public CItem DeleteItem(long lGuid, int nCount = 1)
		{
			CItem item = GetItemByGuid(lGuid);
			if (item == null)
			{
				return null;
			}
			item.ItemCount -= nCount;
			if (item.ItemCount <= 0)
			{
				m_Items.Remove(item);
			}
			return item;
		}

		public CItem DeleteItem(CItem item, int nCount = 1)
		{
			if (item == null)
			{
				return null;
			}
			return DeleteItem(item.ItemGuid, nCount);
		}

		// 身上装备：按部位找
		public CItem GetEquipedItemByComponent(int nComponent)
		{
			// Returns the first item in list order; GetEquipedListByComponent returns all of them.
			for (int i = 0; i < m_Items.Count; i++)
			{
				FB_EquipAttr equipTab = m_Items[i].GetEquipAttrTab;
				if (equipTab != null && equipTab.Component == nComponent)
				{
					return m_Items[i];
				}
			}
			return null;
		}

		public List<CItem> GetEquipedListByComponent(int nComponent)
		{
			List<CItem> lstItem = new List<CItem>();
			for (int i = 0; i < m_Items.Count; i++)
			{
				FB_EquipAttr equipTab = m_Items[i].GetEquipAttrTab;
				if (equipTab != null && equipTab.Component == nComponent)
				{
					lstItem.Add(m_Items[i]);
				}
			}
			return lstItem;
		}

		// 装备所在部位，不在容器里或不是装备为 -1
		public int GetEquipComponetByGuId(long lGuid)
		{
			CItem item = GetItemByGuid(lGuid);
			if (item == null || item.GetEquipAttrTab == null)
			{
				return -1;
			}
			return item.GetEquipAttrTab.Component;
		}

		// 格子数变了（开格子）
		public void SetContainerSize(int nContainerSize)
		{
			m_nContainerSize = nContainerSize;
		}

		// 服务器更新一件装备：同 GUID 的那件就地重新填，不在容器里就放进来
		public void UpdateItem(SMDEquipItem nEquip)
		{
			// Refills the existing object in place, so references already held to it see the new
			// data.
			if (nEquip == null)
			{
				return;
			}
			CItem old = GetItemByGuid(nEquip.ItemGuid);
			if (old != null)
			{
				old.InitEquipItem(nEquip);
				return;
			}
			m_Items.Add(new CItem(nEquip));
		}

		public void UpdateItemUseCount(long lGuid, int nUseCount)
		{
			CItem item = GetItemByGuid(lGuid);
			if (item != null)
			{
				item.ItemUseCount = nUseCount;
			}
		}

		// 宝石淬炼等级同步
		public void SyncDiamondCuiLianLevel(long lGuid, int nCuiLianLevel)
		{
			CItem item = GetItemByGuid(lGuid);
			if (item != null)
			{
				item.CuiLianLevel = nCuiLianLevel;
			}
		}

		// 淬炼过的宝石（淬炼等级大于 0）的数量
		public int GetCuiLianDiaByDataId(int nItemId)
		{
			int nCount = 0;
			for (int i = 0; i < m_Items.Count; i++)
			{
				// Adds up stack sizes, and only for items of that id with a refining level above
				// 0.
				if (m_Items[i].ItemId == nItemId && m_Items[i].CuiLianLevel > 0)
				{
					nCount += m_Items[i].ItemCount;
				}
			}
			return nCount;
		}

		// 第一件该 ID 物品的 GUID，没有为 -1
		public long GetItemGuidByDataID(int nItemId)
		{
			CItem item = GetItemByItemId(nItemId);
			return item == null ? -1 : item.ItemGuid;
		}

		// 身上装备的星数合计
		public int GetEquipStarCount()
		{
			int nCount = 0;
			for (int i = 0; i < m_Items.Count; i++)
			{
				// Adds up StartCount only for items that IsEquipMent reports as equipment.
				if (m_Items[i].IsEquipMent())
				{
					nCount += m_Items[i].StartCount;
				}
			}
			return nCount;
		}

		// 戒指（饰品部位）有两个位置：按在容器里的先后是第 0、1 个
		public const int RingComponent = 8;

		public List<CItem> GetEquipedRings()
		{
			return GetEquipedListByComponent(RingComponent);
		}

		// 装备在自己部位里的第几个（只有戒指有两个位置，其余都是 0）；不在容器里为 -1
		public int GetEquipRingIdx(CItem item)
		{
			// Returns -1 for a null item or one not in this container, 0 for a non-ring, and
			// otherwise the ring's position among the rings in list order. For example, the second
			// ring in the list gives 1.
			if (item == null || GetItemByGuid(item.ItemGuid) == null)
			{
				return -1;
			}
			FB_EquipAttr equipTab = item.GetEquipAttrTab;
			if (equipTab == null || equipTab.Component != RingComponent)
			{
				return 0;
			}
			List<CItem> rings = GetEquipedRings();
			for (int i = 0; i < rings.Count; i++)
			{
				if (rings[i].ItemGuid == item.ItemGuid)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
