/*
 * Keeps a grid of shop cells in step with MarryBaseData.ShopDataList. Cells are reused by
 * position, the template is cloned for extra items, and surplus cells are hidden. Each cell is
 * named by its item's TabId, and the buy handler reads that name from the button's parent to find
 * the item again. The list redraws on enable and, while enabled, on Event_UpdateMarryShopItemList.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 热恋活动界面（MarryLoverActivityPanel）的折扣商店页：列出 MarryBaseData.ShopDataList 的商品（现价、已买 / 限购），
/// 点“购买”发 CG_BuyMarryShop；服务器回 GC_BuyMarryShop 后更新数据并发 Event_UpdateMarryShopItemList，本页随之刷新。
/// AttributeList：m_lstGameObj[0] 格子的 UIGrid，[1] 格子模板；m_lstLabel[0] 活动剩余时间（由活动界面写）；m_lstUIButton[0] 关闭。
/// 格子模板的子物体：Name（商品号）、Price（现价）、Count（已买 / 限购）、BuyBtn（购买）。
/// </summary>
public class MarryShop : ComponentBase
{
	/// <summary>
	/// Public so other code can write into it; it is filled from the attribute list in Awake.
	/// </summary>
	public UILabel m_TimeLabel;

	private UIGrid m_Grid;
	private GameObject m_ItemTemplate;

	private MarryBaseData MarryData
	{
		get { return GameManager.gameManager.PlayerDataPool.MarryBaseData; }
	}

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		if (attrList.m_lstGameObj.Count > 1)
		{
			m_Grid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
			m_ItemTemplate = attrList.m_lstGameObj[1];
		}
		if (attrList.m_lstLabel.Count > 0)
		{
			m_TimeLabel = attrList.m_lstLabel[0];
		}
		if (attrList.m_lstUIButton.Count > 0)
		{
			attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(ClosePanel));
		}
	}

	public override void OnEnable()
	{
		UpdateItemList();
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMarryShopItemList, UpdateItemList);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMarryShopItemList, UpdateItemList);
	}

	private void ClosePanel()
	{
		SetRootObjActive(false);
	}

	private void UpdateItemList()
	{
		if (m_Grid == null || m_ItemTemplate == null)
		{
			return;
		}
		// A null list is treated as empty, which hides every cell.
		List<MarryShopItemData> list = MarryData.ShopDataList ?? new List<MarryShopItemData>();
		Transform parent = m_Grid.transform;
		int shown = 0;
		for (int i = 0; i < list.Count; i++)
		{
			GameObject go;
			if (shown < parent.childCount)
			{
				go = parent.GetChild(shown).gameObject;
			}
			else
			{
				go = Object.Instantiate(m_ItemTemplate) as GameObject;
				// Reparenting keeps the world transform, so local position and scale are reset to
				// place the clone in the grid.
				go.transform.parent = parent;
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one;
			}
			go.SetActive(true);
			go.name = list[i].TabId.ToString();
			ShowItem(go.transform, list[i]);
			shown++;
		}
		for (int i = shown; i < parent.childCount; i++)
		{
			parent.GetChild(i).gameObject.SetActive(false);
		}
		m_Grid.Reposition();
	}

	private void ShowItem(Transform item, MarryShopItemData data)
	{
		SetChildLabel(item, "Name", data.TabId.ToString());
		SetChildLabel(item, "Price", data.CcurPrice.ToString());
		SetChildLabel(item, "Count", data.Count + "/" + data.SunCount);
		Transform btn = item.Find("BuyBtn");
		if (btn != null)
		{
			UIEventListener.Get(btn.gameObject).onClick = OnBuyClick;
		}
	}

	private static void SetChildLabel(Transform item, string name, string text)
	{
		Transform child = item.Find(name);
		if (child != null)
		{
			UIManager.SetLabel(child.GetComponent<UILabel>(), text);
		}
	}

	/// <summary>购买一件：已买满限购时提示，否则发 CG_BuyMarryShop</summary>
	private void OnBuyClick(GameObject btn)
	{
		int tabId;
		// This works only while BuyBtn is a direct child of its cell, because the item is found
		// through the parent's TabId name.
		if (btn == null || btn.transform.parent == null || !int.TryParse(btn.transform.parent.name, out tabId))
		{
			return;
		}
		List<MarryShopItemData> list = MarryData.ShopDataList;
		if (list == null)
		{
			return;
		}
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].TabId != tabId)
			{
				continue;
			}
			// A limit of 0 or less means there is no cap. With 3 bought against a limit of 3, no
			// message is sent.
			if (list[i].SunCount > 0 && list[i].Count >= list[i].SunCount)
			{
				return;
			}
			CG_BuyMarryShop msg = new CG_BuyMarryShop();
			msg.TabId = tabId;
			// Each click asks for exactly one piece. The count checked above is the one held in
			// the data at the time of the click.
			msg.BuyCount = 1;
			NetworkSystem.Instance.SendMessage(msg);
			return;
		}
	}
}
