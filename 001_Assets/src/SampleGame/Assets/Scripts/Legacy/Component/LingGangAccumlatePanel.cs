/*
 * Runs a four-tab upgrade panel. Tabs 1 to 3 spend backpack items, with an optional gold option
 * and an optional half-again item cost, and tab 4 spends the LGXuLingLoseCount points. Awake
 * caches the prefab references and calls OnEnable, which registers two event handlers and calls
 * Init to choose the tab, build the tab list and draw the cost and attribute state. A button click
 * checks the cost locally, then sends CG_LingGangXuLingLevelUp_Ask. The two registered events
 * redraw the panel through InitAccuState, which feeds InitAttrList and either InitByItem or
 * InitByLose. The selected tab in m_curSelectTagId is shared by every step.
 */
using System;
using System.Collections.Generic;
using Games.FakeObject;
using Games.GlobeDefine;
using hotfix.FB;
using Shark;
using UnityEngine;

public class LingGangAccumlatePanel : ComponentBase
{
	/// <summary>
	/// Members start at 1, so TStar through TComprehend line up with the tag ids 1 to 4 kept in
	/// m_curSelectTagId, and Count is 5.
	/// </summary>
	private enum eLGAccumlateType
	{
		TStar = 1,
		TMoon,
		TSun,
		TComprehend,
		Count
	}

	private GameObject itemRoot;

	private GameObject itemRoot2;

	private UITexture m_ModelRoot;

	private GameObject m_MaxLevel;

	private GameObject m_AccByItem;

	private GameObject m_AccByLose;

	private GameObject m_ItemDelEffectParent;

	private GameObject m_LGAccumlateItem;

	private GameObject m_AttrItem;

	private GameObject m_RedAccumlate;

	private GameObject m_RedComprehend;

	private GameObject m_ModelEffectRoot;

	private GameObject m_LvUpEffectRoot;

	private UIItemCtrl m_SquareItemBig;

	private UIGrid m_GridTag;

	private UIGrid m_GridAttr;

	private UIToggle m_TogByGold;

	private UIToggle m_TogAddition;

	private UILabel m_LabByGold;

	private UILabel m_LabJieLimit;

	private UILabel m_LabCost;

	private UILabel m_LabStepUpTitle;

	private UILabel m_LabAttrTitle;

	private CombatShow m_CombatShow;

	private WingPropertyLine m_AttrAddSucc;

	private FakeObject m_FakeObj;

	/// <summary>
	/// Display flags passed to m_SquareItemBig.ChangeItem; computed once in InitVar.
	/// </summary>
	private int m_BitNum;

	private int m_modelBaseId;

	private int m_curSelectTagId;

	/// <summary>
	/// -1 means no snapshot; otherwise the backpack count taken just before an item-based send,
	/// which InitByItem compares with the new count.
	/// </summary>
	private int m_ItemCostCount;

	/// <summary>
	/// Indexed by tag id minus 1, so its four entries cover tabs 1 to 4.
	/// </summary>
	private List<string> m_TypeEffectList;

	/// <summary>
	/// Read through on every access, so each use sees the current data in the player data pool.
	/// </summary>
	private LingGangData LingGangData => GameManager.gameManager.PlayerDataPool.LingGangData;

	public override void Awake()
	{
		InitInspector();
		InitVar();
		OnEnable();
	}

	public override void OnEnable()
	{
		// Each handler registered here is removed in OnDisable, keeping the pair balanced across
		// enable cycles.
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_LingGangAccPageRefresh, RefreshPageInfo);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_LingGangXLingLvUp, LingGangXLingLvUp);
		Init();
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_LingGangAccPageRefresh, RefreshPageInfo);
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_LingGangXLingLvUp, LingGangXLingLvUp);
		// Clearing the model reference makes InitModel's id check fail on the next refresh, so the
		// model is built again.
		if (m_FakeObj != null && m_FakeObj.FakeObjectById != null)
		{
			m_FakeObj.FakeObjectById = null;
		}
	}

	public override void OnDestroy()
	{
		ResetVar();
		ResetInspector();
	}

	public void Init()
	{
		ReInitVar();
		// Only cached values 10 to 49 pick a tab; for example 23 / 10 = 2 selects tab 2, while 9
		// gives 0 and 50 gives 5, and both keep the tab 1 that ReInitVar set.
		int cacheUIInfo = UIManager.GetCacheUIInfo() / 10;
		if (cacheUIInfo > 0 && cacheUIInfo < 5)
		{
			m_curSelectTagId = cacheUIInfo;
		}
		InitTagList();
		InitAccuState(true);
	}

	private void InitVar()
	{
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(10402);
		m_modelBaseId = 16050;
		m_curSelectTagId = 1;
		m_ItemCostCount = -1;
		m_TypeEffectList = new List<string>
		{
			"WSUIeffect/WS_UI_xuling_01_qing",
			"WSUIeffect/WS_UI_xuling_01_zi",
			"WSUIeffect/WS_UI_xuling_01_cheng",
			"WSUIeffect/WS_UI_xuling_01_huang"
		};
	}

	/// <summary>
	/// Runs on every enable; InitVar runs only from Awake, so the effect list and m_BitNum carry
	/// over between showings.
	/// </summary>
	private void ReInitVar()
	{
		m_ItemCostCount = -1;
		m_AttrAddSucc = null;
		m_curSelectTagId = 1;
	}

	/// <summary>
	/// Every reference comes from a fixed index in the prefab's attribute lists, so reordering
	/// those lists in the prefab breaks this mapping.
	/// </summary>
	private void InitInspector()
	{
		AttributeList attrList = GetAttrList();
		List<GameObject> lstGameObj = attrList.m_lstGameObj;
		m_ModelRoot = attrList.m_lstTexture[0];
		m_MaxLevel = lstGameObj[1];
		m_AccByItem = lstGameObj[8];
		m_AccByLose = lstGameObj[9];
		m_ItemDelEffectParent = lstGameObj[10];
		m_LGAccumlateItem = lstGameObj[3];
		m_AttrItem = lstGameObj[7];
		m_RedAccumlate = lstGameObj[15];
		m_RedComprehend = lstGameObj[16];
		m_ModelEffectRoot = lstGameObj[19];
		m_LvUpEffectRoot = lstGameObj[20];
		m_SquareItemBig = CheckAndAddComp<UIItemCtrl>(lstGameObj[11]);
		m_GridTag = lstGameObj[2].GetComponent<UIGrid>();
		m_GridAttr = lstGameObj[6].GetComponent<UIGrid>();
		m_TogByGold = lstGameObj[12].GetComponent<UIToggle>();
		m_TogAddition = lstGameObj[13].GetComponent<UIToggle>();
		m_LabByGold = attrList.m_lstLabel[0];
		m_LabJieLimit = attrList.m_lstLabel[1];
		m_LabCost = attrList.m_lstLabel[2];
		m_LabStepUpTitle = attrList.m_lstLabel[3];
		m_LabAttrTitle = attrList.m_lstLabel[4];
		// The combat display is cloned from the template at index 5 under the parent at index 4.
		GameObject combatShowObj = NGUITools.AddChild(lstGameObj[4], lstGameObj[5]);
		m_CombatShow = CheckAndAddComp<CombatShow>(combatShowObj);
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnBtnAccumlate));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnBtnComprehend));
		m_TogByGold.onChange.Add(new EventDelegate(OnTogByGold));
		m_TogAddition.onChange.Add(new EventDelegate(OnTogAddition));
		// The null checks keep these container nodes at one per component lifetime; ResetInspector
		// clears them on destroy.
		if (itemRoot == null)
		{
			itemRoot = UIManager.CreateEmptyNode(lstGameObj[14]);
		}
		if (itemRoot2 == null)
		{
			itemRoot2 = UIManager.CreateEmptyNode(lstGameObj[17]);
		}
		EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xuling_01_CZ", lstGameObj[18], 0, "LGAccumlatePanelEffect_Bg");
		m_FakeObj = new FakeObject();
		// The model view shows the render target of the scene's fake-object camera.
		m_ModelRoot.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
	}

	private void ResetInspector()
	{
		itemRoot = null;
		itemRoot2 = null;
		m_ModelRoot = null;
		m_MaxLevel = null;
		m_AccByItem = null;
		m_AccByLose = null;
		m_ItemDelEffectParent = null;
		m_LGAccumlateItem = null;
		m_AttrItem = null;
		m_SquareItemBig = null;
		m_GridTag = null;
		m_GridAttr = null;
		m_TogByGold = null;
		m_TogAddition = null;
		m_LabByGold = null;
		m_LabJieLimit = null;
		m_LabAttrTitle = null;
		m_LabStepUpTitle = null;
		m_LabCost = null;
		m_CombatShow = null;
		m_AttrAddSucc = null;
		m_RedAccumlate = null;
		m_RedComprehend = null;
		m_ModelEffectRoot = null;
		m_LvUpEffectRoot = null;
	}

	/// <summary>
	/// OnDestroy runs this before ResetInspector, so the model is hidden before the reference is
	/// dropped.
	/// </summary>
	private void ResetVar()
	{
		m_BitNum = -1;
		m_modelBaseId = -1;
		m_curSelectTagId = -1;
		if (m_FakeObj != null)
		{
			m_FakeObj.HideFakeObj(true);
		}
		m_FakeObj = null;
		m_ItemCostCount = -1;
	}

	private void OnBtnAccumlate()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		// On success the backpack count is saved before the send, so the next InitByItem can tell
		// that items were consumed.
		if (CanCGXuLing())
		{
			int lGXuLingCurId = LingGangData.GetLGXuLingCurId(m_curSelectTagId);
			FB_LingGangXuLing dataById = FB_LingGangXuLingProvider.Instance.GetDataById(lGXuLingCurId);
			if (dataById != null)
			{
				m_ItemCostCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById.ItemId);
			}
			DoCGLingGangXuLingLevelUp();
		}
	}

	private void OnBtnComprehend()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		// Tab 4 path: only the point cost is checked; the request itself is built the same way as
		// for items.
		if (CanCGComprehend())
		{
			DoCGLingGangXuLingLevelUp();
		}
	}

	private void OnTogByGold()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		RefreshTogByGold();
	}

	/// <summary>
	/// AddHalfCount reads this toggle, so the item cost line is redrawn for the new count.
	/// </summary>
	private void OnTogAddition()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		int lGXuLingCurId = LingGangData.GetLGXuLingCurId(m_curSelectTagId);
		FB_LingGangXuLing dataById = FB_LingGangXuLingProvider.Instance.GetDataById(lGXuLingCurId);
		if (dataById != null)
		{
			InitByItem(dataById);
		}
	}

	/// <summary>
	/// Switches to the given tab, clears any item snapshot, then reloads the model before redrawing
	/// the state.
	/// </summary>
	private void RefreshPageInfo(int curPageId)
	{
		m_ItemCostCount = -1;
		m_curSelectTagId = curPageId;
		RefreshXLingLvUp();
	}

	/// <summary>
	/// A positive LGXuLingDiffLv plays one level-up effect, replacing the previous one: vType 4
	/// gets its own effect, a gain of 1 the normal one and a gain of 2 or more a third. Zero or a
	/// negative value plays a sound instead. isInit stays true only when the difference is 0.
	/// </summary>
	private void LingGangXLingLvUp(int vType)
	{
		bool isInit = true;
		if (LingGangData.LGXuLingDiffLv > 0)
		{
			isInit = false;
			EffectManager.Instance.RemoveByGroupName("LGAccumlatePanelEffect_LvUp");
			if (vType == 4)
			{
				EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xuling_LWdjts_01", m_LvUpEffectRoot, 0, "LGAccumlatePanelEffect_LvUp", 2000);
			}
			else if (LingGangData.LGXuLingDiffLv <= 1)
			{
				EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xuling_djts_01", m_LvUpEffectRoot, 0, "LGAccumlatePanelEffect_LvUp", 2000);
			}
			else
			{
				EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xuling_BJdjts_01", m_LvUpEffectRoot, 0, "LGAccumlatePanelEffect_LvUp", 2000);
			}
		}
		else
		{
			if (LingGangData.LGXuLingDiffLv < 0)
			{
				isInit = false;
			}
			GameManager.gameManager.SoundManager.PlaySoundEffect(21041);
		}
		InitAccuState(isInit);
	}

	private void RefreshXLingLvUp(bool isInit = true)
	{
		InitModel();
		InitAccuState(isInit);
	}

	/// <summary>
	/// Reuses or creates four children under itemRoot for tags 1 to 4. After Reposition, SetValue
	/// is called only on the selected tag's item.
	/// </summary>
	private void InitTagList()
	{
		NGUITools.HideChildren(m_GridTag, itemRoot);
		LGAccumlateItem lGAccumlateItem = null;
		for (int i = 0; i < 4; i++)
		{
			GameObject go = NGUITools.GetChild(m_GridTag.gameObject, itemRoot, m_LGAccumlateItem);
			LGAccumlateItem lGAccumlateItem2 = CheckAndAddComp<LGAccumlateItem>(go);
			lGAccumlateItem2.Init(i + 1, m_curSelectTagId);
			if (i + 1 == m_curSelectTagId)
			{
				lGAccumlateItem = lGAccumlateItem2;
			}
		}
		m_GridTag.Reposition();
		if (lGAccumlateItem != null)
		{
			lGAccumlateItem.SetValue(m_curSelectTagId);
		}
	}

	private void InitComabt(long vCombat)
	{
		m_CombatShow.SetCombat(vCombat);
	}

	private void InitModel()
	{
		// Tab 1 maps to 16050 and tab 4 to 16053; the model is rebuilt only when that id differs
		// from the one shown, otherwise it is just shown again.
		int fakeObjId = 16050 + m_curSelectTagId - 1;
		if (m_FakeObj == null)
		{
			m_FakeObj = new FakeObject();
			m_ModelRoot.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
		}
		if (m_FakeObj.FakeObjectById == null || m_FakeObj.FakeObjectById.Id != fakeObjId)
		{
			m_FakeObj.initFakeObject(fakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, null, null, -1, -1);
		}
		else
		{
			m_FakeObj.ShowFakeObj();
		}
		// Removing the group first keeps one tab effect under the model.
		EffectManager.Instance.RemoveByGroupName("LGAccumlatePanelEffect_Type");
		EffectManager.Instance.CreateEffect(m_TypeEffectList[m_curSelectTagId - 1], m_ModelEffectRoot, 0, "LGAccumlatePanelEffect_Type", -1);
	}

	/// <summary>
	/// Tab 4 reads the LingWu table and a point cost, and tabs 1 to 3 read the XuLing table and an
	/// item cost. The row at the current id plus 1, when present, supplies next-level values so the
	/// attribute rows show gains. Without a current row, tab 4 leaves the panel as it was and the
	/// others return early.
	/// </summary>
	private void InitAccuState(bool isInit)
	{
		bool isMaxLv = LingGangData.IsLGXuLingMaxLv(m_curSelectTagId, m_curSelectTagId == 4);
		if (m_curSelectTagId == 4)
		{
			int lGXuLingCurId = LingGangData.GetLGXuLingCurId(m_curSelectTagId);
			FB_LingGangLingWuLevelUp lingWuData = FB_LingGangLingWuLevelUpProvider.Instance.GetDataById(lGXuLingCurId);
			if (lingWuData != null)
			{
				FB_LingGangLingWuLevelUp nextLingWuData = FB_LingGangLingWuLevelUpProvider.Instance.GetDataById(lGXuLingCurId + 1);
				if (nextLingWuData != null)
				{
					InitAttrList(isInit, FBTools.GetListInt(lingWuData.GetAttrIdList, lingWuData.AttrIdListLength), FBTools.GetListInt(lingWuData.GetAttrValueList, lingWuData.AttrValueListLength), FBTools.GetListInt(nextLingWuData.GetAttrIdList, nextLingWuData.AttrIdListLength), FBTools.GetListInt(nextLingWuData.GetAttrValueList, nextLingWuData.AttrValueListLength));
				}
				else
				{
					InitAttrList(isInit, FBTools.GetListInt(lingWuData.GetAttrIdList, lingWuData.AttrIdListLength), FBTools.GetListInt(lingWuData.GetAttrValueList, lingWuData.AttrValueListLength));
				}
				if (isMaxLv)
				{
					SetState(false, false, true);
				}
				else
				{
					InitByLose(lingWuData.CostPoint);
					SetState(true, false);
				}
				m_LabStepUpTitle.text = StrDictionary.GetClientDictionaryString(4616);
				m_LabAttrTitle.text = StrDictionary.GetClientDictionaryString(4615);
			}
		}
		else
		{
			int lGXuLingCurId2 = LingGangData.GetLGXuLingCurId(m_curSelectTagId);
			FB_LingGangXuLing xuLingData = FB_LingGangXuLingProvider.Instance.GetDataById(lGXuLingCurId2);
			if (xuLingData == null)
			{
				return;
			}
			FB_LingGangXuLing nextXuLingData = FB_LingGangXuLingProvider.Instance.GetDataById(lGXuLingCurId2 + 1);
			if (nextXuLingData != null)
			{
				InitAttrList(isInit, FBTools.GetListInt(xuLingData.GetAttrIdList, xuLingData.AttrIdListLength), FBTools.GetListInt(xuLingData.GetAttrValueList, xuLingData.AttrValueListLength), FBTools.GetListInt(nextXuLingData.GetAttrIdList, nextXuLingData.AttrIdListLength), FBTools.GetListInt(nextXuLingData.GetAttrValueList, nextXuLingData.AttrValueListLength));
			}
			else
			{
				InitAttrList(isInit, FBTools.GetListInt(xuLingData.GetAttrIdList, xuLingData.AttrIdListLength), FBTools.GetListInt(xuLingData.GetAttrValueList, xuLingData.AttrValueListLength));
			}
			m_LabByGold.text = StrDictionary.GetClientDictionaryString(4570, xuLingData.SureSucceedMoney);
			if (isMaxLv)
			{
				SetState(false, false, true);
			}
			else
			{
				// SetState must run before InitByItem, because InitByItem may hide the item block
				// again when the step limit is not met.
				SetState(false, true);
				InitByItem(xuLingData);
			}
			m_LabStepUpTitle.text = StrDictionary.GetClientDictionaryString(4614);
			m_LabAttrTitle.text = StrDictionary.GetClientDictionaryString(4613);
		}
	}

	/// <summary>
	/// Switches between the points block, the item block and the max-level marker, writing only
	/// when the active state changes.
	/// </summary>
	private void SetState(bool sLose, bool sByItem, bool sMax = false)
	{
		if (m_AccByItem.activeSelf != sByItem)
		{
			m_AccByItem.SetActive(sByItem);
		}
		if (m_MaxLevel.activeSelf != sMax)
		{
			m_MaxLevel.SetActive(sMax);
		}
		if (m_AccByLose.activeSelf != sLose)
		{
			m_AccByLose.SetActive(sLose);
		}
	}

	private void InitByLose(int cPoint)
	{
		bool showRedPoint = LingGangData.CanShowLGXuLingRedPoint(m_curSelectTagId);
		if (m_RedComprehend.activeSelf != showRedPoint)
		{
			m_RedComprehend.SetActive(showRedPoint);
		}
		// The owned count turns red when it is below the cost; for example 3 owned against 5
		// needed shows red 3 of 5.
		string colorTag = ((LingGangData.LGXuLingLoseCount < cPoint) ? "[ff5d6b]" : "[b8d7ff]");
		m_LabCost.text = StrDictionary.GetClientDictionaryString(4617, string.Format("{0}{1}[-]", colorTag, LingGangData.LGXuLingLoseCount), cPoint);
	}

	private void InitByItem(FB_LingGangXuLing mData)
	{
		bool showRedPoint = LingGangData.CanShowLGXuLingRedPoint(m_curSelectTagId);
		if (m_RedAccumlate.activeSelf != showRedPoint)
		{
			m_RedAccumlate.SetActive(showRedPoint);
		}
		FB_LingGangStepBase dataById = FB_LingGangStepBaseProvider.Instance.GetDataById(LingGangData.LingGangStepLevel);
		// Below the required step, only the limit text is shown and the item block is hidden, so
		// no item cost is drawn.
		if (dataById != null && dataById.Step < mData.LimitStep)
		{
			m_LabJieLimit.text = StrDictionary.GetClientDictionaryString(4573, mData.LimitStep);
			m_LabJieLimit.enabled = true;
			if (m_AccByItem.activeSelf)
			{
				m_AccByItem.SetActive(false);
			}
			return;
		}
		m_LabJieLimit.enabled = false;
		if (!m_AccByItem.activeSelf)
		{
			m_AccByItem.SetActive(true);
		}
		int needCount = AddHalfCount(mData.ItemCount);
		Games.Item.CItem cItem = new Games.Item.CItem();
		cItem.ItemId = mData.ItemId;
		cItem.ItemCount = needCount;
		m_SquareItemBig.ChangeItem(cItem, m_BitNum);
		int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(cItem.ItemId);
		string countText = ((itemCountByDataId < needCount) ? "[ff5d6b]" : "[FBFFFF]");
		countText = StrDictionary.GetClientDictionaryString(98309, string.Format("{0}{1}[-]", countText, itemCountByDataId), needCount);
		m_SquareItemBig.SetCountLabel(countText);
		m_SquareItemBig.SetBtnOnClickNoneBtn();
		// The consume effect is turned off on every redraw and turned back on only when the saved
		// count is above the current count; the snapshot is then cleared so it fires once.
		if (m_ItemDelEffectParent.activeSelf)
		{
			m_ItemDelEffectParent.SetActive(false);
		}
		if (m_ItemCostCount != -1 && m_ItemCostCount > itemCountByDataId)
		{
			if (!m_ItemDelEffectParent.activeSelf)
			{
				m_ItemDelEffectParent.SetActive(true);
			}
			m_ItemCostCount = -1;
		}
	}

	/// <summary>
	/// Builds one level row, then one row per attribute id other than -1, and for tabs 1 to 3 a
	/// trailing row that RefreshTogByGold fills. The next-level lists must line up by index with
	/// the current ones. Each shown gain is next value minus current value, so 100 rising to 150
	/// shows "+" with 50 formatted. The combat total adds each value times its ratio, cut to int
	/// per entry.
	/// </summary>
	private void InitAttrList(bool isInit, List<int> idList, List<int> valueList, List<int> nextIdList = null, List<int> nextValueList = null)
	{
		m_AttrAddSucc = null;
		NGUITools.HideChildren(m_GridAttr, itemRoot2);
		GameObject go = NGUITools.GetChild(m_GridAttr.gameObject, itemRoot2, m_AttrItem);
		WingPropertyLine wingPropertyLine = CheckAndAddComp<WingPropertyLine>(go);
		string nowValue = string.Empty;
		long combatValue = 0L;
		int curLv = LingGangData.GetLGXuLingCurLv(m_curSelectTagId);
		bool isMaxLv = LingGangData.IsLGXuLingMaxLv(m_curSelectTagId, m_curSelectTagId == 4);
		// The level row shows "+1" unless the tab is at max level; a negative level difference is
		// passed as the last flag.
		wingPropertyLine.Init(UITool.GetFormatAttrName(1663117), curLv.ToString(), (isMaxLv ? "" : ("+" + 1)), isInit, false, LingGangData.LGXuLingDiffLv < 0);
		for (int i = 0; i < idList.Count; i++)
		{
			if (idList[i] == -1)
			{
				continue;
			}
			go = NGUITools.GetChild(m_GridAttr.gameObject, itemRoot2, m_AttrItem);
			wingPropertyLine = CheckAndAddComp<WingPropertyLine>(go);
			string attrNameById = UIManager.GetAttrNameById(idList[i]);
			string attrValueTxt = UIManager.GetAttrValueTxt(valueList[i], (EPropertyType)idList[i]);
			if (nextIdList != null)
			{
				nowValue = "+" + UIManager.GetAttrValueTxt(nextValueList[i] - valueList[i], (EPropertyType)nextIdList[i]);
			}
			wingPropertyLine.Init(attrNameById, attrValueTxt, nowValue, isInit, false, LingGangData.LGXuLingDiffLv < 0);
			FB_AttrPowerBase dataById = FB_AttrPowerBaseProvider.Instance.GetDataById(idList[i]);
			if (dataById != null)
			{
				combatValue += (int)(valueList[i] * dataById.Ratio);
			}
		}
		if (m_curSelectTagId != 4)
		{
			go = NGUITools.GetChild(m_GridAttr.gameObject, itemRoot2, m_AttrItem);
			wingPropertyLine = CheckAndAddComp<WingPropertyLine>(go);
			m_AttrAddSucc = wingPropertyLine;
		}
		// Runs after m_AttrAddSucc is set, so the rate row is filled in the same redraw.
		RefreshTogByGold();
		InitComabt(combatValue);
		m_GridAttr.Reposition();
	}

	/// <summary>
	/// With the gold toggle on, both the rate and 100 minus the rate are shown; for example a rate
	/// of 30 shows 30 and 70. With it off, only the rate is shown.
	/// </summary>
	private void RefreshTogByGold()
	{
		if (!(m_AttrAddSucc == null) && m_curSelectTagId != 4)
		{
			int lGXuLingCurId = LingGangData.GetLGXuLingCurId(m_curSelectTagId);
			FB_LingGangXuLing dataById = FB_LingGangXuLingProvider.Instance.GetDataById(lGXuLingCurId);
			if (dataById != null)
			{
				int rate = dataById.Rate;
				string nowValue = ((!m_TogByGold.value) ? StrDictionary.GetClientDictionaryString(1170085, rate) : StrDictionary.GetClientDictionaryString(4619, rate, 100 - rate));
				if (m_AttrAddSucc != null)
				{
					m_AttrAddSucc.Init(StrDictionary.GetClientDictionaryString(4618), nowValue, "", true, false, false);
				}
			}
		}
	}

	/// <summary>
	/// Checks the item count including the half-again extra. With the gold toggle on, it also
	/// checks money of type 1 and a mission flag. When that flag is set it opens UI 491 instead of
	/// sending.
	/// </summary>
	private bool CanCGXuLing()
	{
		int lGXuLingCurId = LingGangData.GetLGXuLingCurId(m_curSelectTagId);
		FB_LingGangXuLing dataById = FB_LingGangXuLingProvider.Instance.GetDataById(lGXuLingCurId);
		if (dataById == null)
		{
			return false;
		}
		int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById.ItemId);
		int needCount = AddHalfCount(dataById.ItemCount);
		if (itemCountByDataId < needCount)
		{
			MessageTipManager.ShowTips(4571);
			return false;
		}
		if (m_TogByGold.value)
		{
			if (dataById.SureSucceedMoney > GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(1))
			{
				MessageTipManager.ShowTips(4572);
				return false;
			}
			if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MissionFlagId_362))
			{
				UIManager.ShowUI(491);
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Adds half the count rounded up when the addition toggle is on: 5 becomes 5 + 3 = 8, 4
	/// becomes 6 and 0 stays 0.
	/// </summary>
	private int AddHalfCount(int count)
	{
		if (m_TogAddition.value)
		{
			count += (int)Math.Ceiling((double)count / 2.0);
		}
		return count;
	}

	private bool CanCGComprehend()
	{
		int lGXuLingLoseCount = GameManager.gameManager.PlayerDataPool.LingGangData.LGXuLingLoseCount;
		int lGXuLingCurId = LingGangData.GetLGXuLingCurId(m_curSelectTagId);
		FB_LingGangLingWuLevelUp dataById = FB_LingGangLingWuLevelUpProvider.Instance.GetDataById(lGXuLingCurId);
		// Only a found row with a cost above the player's points blocks the send; a missing row
		// lets it through.
		if (dataById != null && lGXuLingLoseCount < dataById.CostPoint)
		{
			MessageTipManager.ShowTips(4574);
			return false;
		}
		return true;
	}

	private void DoCGLingGangXuLingLevelUp()
	{
		CG_LingGangXuLingLevelUp_Ask cG_LingGangXuLingLevelUp_Ask = new CG_LingGangXuLingLevelUp_Ask();
		int lGXuLingCurId = LingGangData.GetLGXuLingCurId(m_curSelectTagId);
		cG_LingGangXuLingLevelUp_Ask.Id = lGXuLingCurId;
		// The option packs the toggles as bits: gold adds 1 and addition adds 2, so both on gives
		// 3.
		int option = 0;
		if (m_TogByGold.value)
		{
			option++;
		}
		if (m_TogAddition.value)
		{
			option += 2;
		}
		cG_LingGangXuLingLevelUp_Ask.Option = option;
		cG_LingGangXuLingLevelUp_Ask.Type = m_curSelectTagId;
		NetworkSystem.Instance.SendMessage(cG_LingGangXuLingLevelUp_Ask);
	}
}
