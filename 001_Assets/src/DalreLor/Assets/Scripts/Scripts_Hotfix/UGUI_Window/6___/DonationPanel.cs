/*
 * Shows a grid of backpack equipment that can be donated and keeps that grid in step with the
 * backpack through two events. InitEquipList rebuilds the whole grid from items that pass the
 * filter. UpdateEquipList handles the removal of a single item by guid and slides the later cells
 * back one slot. The grid is padded with empty cells to fill 24 slots, and beyond that to complete
 * its last row of six.
 */
using Games.Guild;
using Games.LogicObj;
using UnityEngine;
using Shark;

public class DonationPanel : ComponentBase
{
	public UIScrollView ScrollView;
	public UIGrid Grid;
	public GameObject ItemCtrl;
	public UILabel m_Label1;
	public UILabel m_Label2;
	/// <summary>
	/// Parent node created once in Awake and passed to NGUITools.GetChild and HideChildren along
	/// with the grid.
	/// </summary>
	private GameObject itemRoot01;

	public override void Awake()
	{
		AttributeList attr = this.transform.GetComponent<AttributeList>();
		ScrollView = attr.m_lstGameObj[0].GetComponent<UIScrollView>();
		Grid = attr.m_lstGameObj[1].GetComponent<UIGrid>();
		ItemCtrl = attr.m_lstGameObj[2];
		m_Label1 = attr.m_lstGameObj[3].GetComponent<UILabel>();
		m_Label2 = attr.m_lstGameObj[4].GetComponent<UILabel>();
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(gameObject);
		}
		// Registers the events and fills the grid right after binding the widgets.
		OnEnable();
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UpdateDonationEquipList, UpdateEquipList);
		CEventManager.Instance.RegisterEvent(EEventType.Event_InitDonationEquipList, InitEquipList);
		InitEquipList();
		m_Label1.text = FB_StrDictionaryProvider.Instance.GetDataById(3291).StrDictionary;
		m_Label2.text = FB_StrDictionaryProvider.Instance.GetDataById(3292).StrDictionary;
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UpdateDonationEquipList, UpdateEquipList);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitDonationEquipList, InitEquipList);
	}

	public override void OnDestroy()
	{
		OnDisable();
	}
	/// <summary>
	/// Negative guids are ignored. After the matching cell is found, each following cell takes the
	/// position the one before it held, so the whole tail moves back one slot. Filled cells also
	/// have their nIndex decreased so the index keeps matching their slot.
	/// </summary>
	void UpdateEquipList(long EquipGuid)
	{
		if (EquipGuid < 0)
		{
			return;
		}
		Vector3 oldPos = Vector3.zero;
		bool itemDisable = false;
		for (int i = 0; i < Grid.GetChildList().Count; i++)
		{
			UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(Grid.GetChild(i).gameObject);
			if (itemCtrl != null)
			{
				if (itemCtrl.Item == null)
				{
					if (itemDisable)
					{
						Vector3 pos = new Vector3(Grid.GetChild(i).transform.localPosition.x, Grid.GetChild(i).transform.localPosition.y, Grid.GetChild(i).transform.localPosition.z);
						Grid.GetChild(i).transform.localPosition = oldPos;
						oldPos = pos;
					}
				}
				else if (itemCtrl.Item.ItemGuid == EquipGuid)
				{
					itemDisable = true;
					// The removed cell's position becomes the first target for the shift.
					oldPos = itemCtrl.gameObject.transform.localPosition;
					NGUITools.GetChild(Grid.gameObject, itemRoot01, ItemCtrl);
				}
				else if (itemDisable)
				{	
					Vector3 pos = new Vector3(Grid.GetChild(i).transform.localPosition.x, Grid.GetChild(i).transform.localPosition.y, Grid.GetChild(i).transform.localPosition.z);
					Grid.GetChild(i).transform.localPosition = oldPos;
					this.CheckAndAddComp<GuildWarehouseItem>(Grid.GetChild(i).gameObject).nIndex--;
					oldPos = pos;
				}
			}
		}
	}

	public void InitEquipList()
	{
		int count = 0;
		// Hides the existing cells before refilling them.
		NGUITools.HideChildren(Grid, itemRoot01);
		for (int i = 0; i < GameManager.gameManager.PlayerDataPool.BackPack.ItemList.Count; i++)
		{
			// Eligible items are equipment that is unbound, has a component below
			// EQUIPCOMPONENT_YUANSHENBIZHU_21, has quality of at least 3 and has a StartCount of
			// at least 1.
			if (GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].IsEquipMent() &&
				!(GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].BindFlag) &&
				GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].GetEquipAttrTab.Component < (int)Shark.EQUIPCOMPONENT.EQUIPCOMPONENT_YUANSHENBIZHU_21 &&
				GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].GetCommonItemTab.Quality >= 3 &&
				GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i].StartCount >= 1)
			{
				GameObject go = NGUITools.GetChild(Grid.gameObject, itemRoot01, ItemCtrl);
				GuildWarehouseItem uiItemCtrl = this.CheckAndAddComp<GuildWarehouseItem>(go);
				uiItemCtrl.Init(GameManager.gameManager.PlayerDataPool.BackPack.ItemList[i], count++);
				UIEventListener.Get(go).onClick = ItemOnClick;
			}
		}
		// Pads up to 24 cells and sets count to 24; for example, 10 items give 14 blanks, and the
		// row check below is then skipped.
		for (int i = count; i < 4 * 6; i++)
		{
			GameObject go = NGUITools.GetChild(Grid.gameObject, itemRoot01, ItemCtrl);
			GuildWarehouseItem uiItemCtrl = this.CheckAndAddComp<GuildWarehouseItem>(go);
			count = 4 * 6;
		}
		// Above 24, adds 6 - count % 6 blanks; for example, 26 items give 4 blanks, for 30 cells
		// in five rows of six.
		if (count > 4 * 6)
		{
			for (int i = 0; i < 6 - count % 6; i++)
			{
				GameObject go = NGUITools.GetChild(Grid.gameObject, itemRoot01, ItemCtrl);
				GuildWarehouseItem uiItemCtrl = this.CheckAndAddComp<GuildWarehouseItem>(go);
			}
		}
		Grid.Reposition();
	}

	public void ItemOnClick(GameObject vObj)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		GuildWarehouseItem itemctrl = this.CheckAndAddComp<GuildWarehouseItem>(vObj);
		Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(itemctrl.transform.position);
		pos.x -= itemctrl.gameObject.GetComponent<UIWidget>().width / 2;
		pos.y += itemctrl.gameObject.GetComponent<UIWidget>().height / 2;
		// The clicked cell's item control is stored in the shared player data pool for use
		// elsewhere.
		GameManager.gameManager.PlayerDataPool.ItemCtrl = itemctrl.m_ItemCtrl;
		var offsetX = itemctrl.nIndex % 6;
	}

	public void OnClickClose()
	{
		// Clears the warehouse-equipment flag in the player data pool before closing.
		GameManager.gameManager.PlayerDataPool.IsGetEquipByGuildWarehouse = false;
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		UIManager.CloseUI((int)EResType.Guild_Donation,true);
	}
}
