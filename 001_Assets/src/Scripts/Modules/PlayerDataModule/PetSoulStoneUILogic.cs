/*
 * Shows the upgrade list for one type of soul stone. ShowPanel stores the type and the selected
 * id, opens the panel root, builds the rows through InitList and then scrolls to the selected row;
 * ClosePanel hides the root and clears the selection. InitList reuses the grid's children in
 * order, adds rows from the template only when more are needed, and hides any left over. InitUnit
 * fills one row from its table row and the player's level for that stone. While the panel is
 * enabled, soul-stone and item events rebuild the list, and a row's use button asks the server for
 * a single level.
 */
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;

/// <summary>
/// 魂石（宠物天赋、五行魂石、灵罡之源……按 PetSoulStone 表的 Type 分类）的升级面板，嵌在宠物培养、灵罡培养界面里，
/// 与 JieSoulStoneUILogic 同形：ShowPanel(类型, 选中的魂石) 列出该类型的魂石（物品格、等级进度、按等级累加的属性、满级标记、
/// 可升级时亮的加号与红点），点加号发 CG_AddPetSoulStone_Ask 用一个魂石升级；ClosePanel 收起。魂石变化（Event_AddPetSoulStone）
/// 与物品变化时刷新。
/// 预制体 AttributeList.m_lstGameObj：0 魂石项模板 1 列表（UIGrid） 2 滚动区 3 面板根；m_lstUIButton 0 关闭。
/// 魂石项子节点：SquareItemBig（UIItemCtrl）、ExpBg（UIProgressBar，其下 Level 文字）、0..n 属性文字、MaxLevel、UseBtn（其下 RedPoint）。
/// </summary>
public class PetSoulStoneUILogic : ComponentBase
{
	private GameObject m_UnitPrefab;
	private UIGrid m_List;
	private UIScrollView m_ScrollView;
	private GameObject m_PanelRoot;
	private int m_BitNum = 1048575;

	/// <summary>显示的魂石类型（PetSoulStone 表的 Type）</summary>
	public int StoneType { get; private set; } = -1;
	/// <summary>选中的魂石</summary>
	public int SelectId { get; private set; } = -1;

	private PetSoulStoneData StoneData
	{
		get { return GameManager.gameManager.PlayerDataPool.PetSoulStoneData; }
	}

	public override void Awake()
	{
		AttributeList attri = GetAttrList();
		List<GameObject> goList = attri.m_lstGameObj;
		m_UnitPrefab = goList[0];
		m_UnitPrefab.SetActive(false);
		m_List = goList[1].GetComponent<UIGrid>();
		m_ScrollView = goList[2].GetComponent<UIScrollView>();
		// With no fourth object in the prefab, this component's own object is the panel root, so
		// ClosePanel hides the object itself.
		m_PanelRoot = goList.Count > 3 ? goList[3] : gameObject;
		if (attri.m_lstUIButton.Count > 0)
		{
			attri.m_lstUIButton[0].onClick.Add(new EventDelegate(ClosePanel));
		}
	}

	public override void OnEnable()
	{
		// Both events call InitList, which does nothing until ShowPanel has set a type.
		CEventManager.Instance.RegisterEvent(EEventType.Event_AddPetSoulStone, InitList);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, InitList);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_AddPetSoulStone, InitList);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, InitList);
	}

	/// <summary>打开 nType 类的魂石，滚到 nId（-1 为不选）</summary>
	public void ShowPanel(int nType, int nId = -1)
	{
		StoneType = nType;
		SelectId = nId;
		m_PanelRoot.SetActive(true);
		InitList();
		m_List.Reposition();
		m_ScrollView.ResetPosition();
		// InitList puts the active rows, in table order, at the grid's first children and the
		// hidden ones after them, so i is also the row's place in the list; for example, the third
		// stone gets offset 2 * 94. With nId -1 or an unlisted id no row matches, and the view
		// stays at its reset position.
		for (int i = 0; i < m_List.transform.childCount; i++)
		{
			Transform child = m_List.transform.GetChild(i);
			int itemId;
			if (child.gameObject.activeSelf && int.TryParse(child.name, out itemId) && itemId == nId)
			{
				UIManager.SetScrollViewOffset(m_ScrollView, i * 94, false, 0);
				m_ScrollView.RestrictWithinBounds(true);
				break;
			}
		}
	}

	public void ClosePanel()
	{
		m_PanelRoot.SetActive(false);
		SelectId = -1;
	}

	private void InitList()
	{
		if (StoneType < 0 || m_List == null)
		{
			return;
		}
		List<FB_PetSoulStone> dataList = FB_PetSoulStoneProvider.Instance.ListData;
		int count = 0;
		for (int i = 0; i < dataList.Count; i++)
		{
			FB_PetSoulStone data = dataList[i];
			if (data.Type != StoneType)
			{
				continue;
			}
			// Rows are matched by position, not by id: the n-th stone of the type takes the n-th
			// child, so switching type rewrites the same rows.
			GameObject go;
			if (count < m_List.transform.childCount)
			{
				go = m_List.transform.GetChild(count).gameObject;
			}
			else
			{
				go = NGUITools.AddChild(m_List.gameObject, m_UnitPrefab);
			}
			go.SetActive(true);
			// The name carries the stone id, which ShowPanel and OnUseBtnClick parse back.
			go.name = data.Id.ToString();
			count++;
			InitUnit(go, data);
		}
		for (int i = count; i < m_List.transform.childCount; i++)
		{
			m_List.transform.GetChild(i).gameObject.SetActive(false);
		}
	}

	private void InitUnit(GameObject go, FB_PetSoulStone data)
	{
		int level = StoneData.GetPetSoulStoneLevel(data.Id);
		Transform trans = go.transform.Find("SquareItemBig");
		if (trans != null)
		{
			UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(trans.gameObject, true);
			CItem item = new CItem();
			item.ItemId = data.ItemID;
			item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data.ItemID);
			itemCtrl.ChangeItem(item, m_BitNum);
			itemCtrl.SetBtnOnClickNoneBtn();
		}
		trans = go.transform.Find("ExpBg");
		if (trans != null)
		{
			UIProgressBar progressbar = trans.GetComponent<UIProgressBar>();
			if (progressbar != null)
			{
				// data.Level is the top level, so level 3 of 10 fills 0.3 of the bar and reads
				// "3/10"; a top level of 0 leaves the bar empty.
				progressbar.value = data.Level > 0 ? (float)level / data.Level : 0f;
			}
			Transform levelTrans = trans.Find("Level");
			if (levelTrans != null)
			{
				UIManager.SetLabel(levelTrans.GetComponent<UILabel>(), level + "/" + data.Level);
			}
		}
		for (int j = 0; j < data.AttrIDListLength; j++)
		{
			Transform attrTrans = go.transform.Find(j.ToString());
			if (attrTrans == null)
			{
				continue;
			}
			// A line shows only when its attribute id is not negative and a value exists at the
			// same index. The value is the per-level amount times the current level, so 50 at
			// level 4 shows +200.
			bool show = data.GetAttrIDList(j) >= 0 && j < data.AttrListLength;
			attrTrans.gameObject.SetActive(show);
			if (show)
			{
				string attrStr = ChatTool.SetTextColor(ColorManager.UITextColor[0], UIManager.GetAttrNameById(data.GetAttrIDList(j)));
				attrStr += ChatTool.SetTextColor(ColorManager.UITextColor[1], "+" + UIManager.GetAttrValueTxt(data.GetAttrList(j) * level, (EPropertyType)data.GetAttrIDList(j)));
				UIManager.SetLabel(attrTrans.GetComponent<UILabel>(), attrStr);
			}
		}
		trans = go.transform.Find("MaxLevel");
		if (trans != null)
		{
			trans.gameObject.SetActive(level >= data.Level);
		}
		trans = go.transform.Find("UseBtn");
		if (trans != null)
		{
			bool canAdd = StoneData.CanLevelUp(data.Id);
			// At the top level the button is hidden and MaxLevel shows. Below it the button is
			// visible, but it is enabled and shows its red point only while CanLevelUp holds.
			trans.gameObject.SetActive(level < data.Level);
			UIButton btn = trans.GetComponent<UIButton>();
			if (btn != null)
			{
				btn.isEnabled = canAdd;
			}
			UIEventListener.Get(trans.gameObject).onClick = OnUseBtnClick;
			Transform redPoint = trans.Find("RedPoint");
			if (redPoint != null)
			{
				redPoint.gameObject.SetActive(canAdd);
			}
		}
	}

	private void OnUseBtnClick(GameObject go)
	{
		int nId;
		// The button's parent is the row, named by stone id. CanLevelUp is checked again because
		// the data may have changed since the row was drawn.
		if (!int.TryParse(go.transform.parent.name, out nId) || !StoneData.CanLevelUp(nId))
		{
			return;
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		CG_AddPetSoulStone_Ask msg = new CG_AddPetSoulStone_Ask();
		msg.Id = nId;
		msg.IsAll = false;
		NetworkSystem.Instance.SendMessage(msg);
	}
}
