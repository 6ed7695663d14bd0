/*
 * Builds and runs an entry panel for one copy scene, whose limit row is id 1410. Awake binds the
 * prefab widgets and wires the buttons in Init, then InitPanel reads the scene's cost item,
 * compares it with the backpack count and fills a grid with three preview rewards. The enter
 * button re-checks the scene rules and the item supply. If the player is in a team, it asks them
 * to leave it or to open the team UI instead. Otherwise it closes the panel and asks the server to
 * enter. bIsEnough is set only in InitPanel, so the enter check uses the count taken when the
 * panel was built.
 */
using System;
using DataTable;
using Games;
using Games.Item;
using Shark;
using Shark.Network;
using UnityEngine;

public class XiLianFuBenEnterUI : ComponentBase
{
	public override void Awake()
	{
		// The bit mask is computed before base.Awake, so it is ready for the ChangeItem calls that
		// InitPanel makes.
		this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(3902);
		base.Awake();
		this.Init();
		this.InitPanel();
	}

	/// <summary>
	/// The slot indices follow the prefab's attribute list, so reordering those slots on the prefab
	/// breaks these bindings. The title uses id 584, the same id OnClickEnter closes.
	/// </summary>
	private void Init()
	{
		AttributeList attrList = base.GetAttrList();
		this.m_Title = base.CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[0], true, null);
		this.m_Square = base.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[1], true, null);
		this.m_ScrollView = attrList.m_lstGameObj[2].GetComponent<UIScrollView>();
		this.m_Grid = attrList.m_lstGameObj[3].GetComponent<UIGrid>();
		this.m_Item = attrList.m_lstGameObj[4];
		this.m_HelpBtn = attrList.m_lstUIButton[0];
		this.m_EnterBtn = attrList.m_lstUIButton[1];
		this.m_Title.Init(584, true, false, MONEYTYPE.MONEYTYPE_COUPON, MONEYTYPE.MONEYTYPE_BIND_DIAMOND, MONEYTYPE.MONEYTYPE_DIAMOND, MONEYTYPE.MONEYTYPE_NONE);
		this.m_HelpBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickHelp)));
		this.m_EnterBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickEnter)));
	}

	/// <summary>
	/// itemRoot01 is created once and kept as the parent node that NGUITools.HideChildren and
	/// GetChild use to reuse grid children across rebuilds.
	/// </summary>
	private void InitPanel()
	{
		if (this.itemRoot01 == null)
		{
			this.itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
		}
		this.m_CopySCData = FB_CopySceneLimitProvider.Instance.GetDataById(1410);
		// For example, if CostNum is 2 and the backpack holds 1, bIsEnough becomes false and the
		// square shows 1 against a need of 2.
		int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(this.m_CopySCData.CostItemID);
		if (itemCountByDataId < this.m_CopySCData.CostNum)
		{
			this.bIsEnough = false;
		}
		else
		{
			this.bIsEnough = true;
		}
		// The square shows the count the player owns, not the cost, so SetNeedCount can show the
		// two side by side.
		CItem item = new CItem();
		item.ItemId = this.m_CopySCData.CostItemID;
		item.ItemCount = itemCountByDataId;
		this.m_Square.SetNeedCount(this.m_CopySCData.CostNum, true, false);
		this.m_Square.ChangeItem(item, this.m_BitNum);
		this.m_Square.SetBtnOnClickNoneBtn();
		// Existing children are hidden first, and GetChild then hands back or creates one per loop
		// pass, so repeated calls do not pile up entries.
		NGUITools.HideChildren(this.m_Grid, this.itemRoot01, 0);
		// Each pass reads client config rows 13001 to 13003 in turn and shows the item id stored
		// in that row's Param.
		for (int i = 0; i < 3; i++)
		{
			FB_ClientConfig dataById = FB_ClientConfigProvider.Instance.GetDataById(13001 + i);
			GameObject child = NGUITools.GetChild(this.m_Grid.gameObject, this.itemRoot01, this.m_Item);
			UIItemCtrl uiitemCtrl = base.CheckAndAddComp<UIItemCtrl>(child, true, null);
			CItem item2 = new CItem();
			item2.ItemId = dataById.Param;
			uiitemCtrl.ChangeItem(item2, this.m_BitNum);
			uiitemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
		}
		// Repositioning after the loop lays out every new child at once, and resetting the scroll
		// view then fits it to that layout.
		this.m_Grid.Reposition();
		this.m_ScrollView.ResetPosition();
	}

	private void OnClickHelp()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(15100122, new object[0]).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(30006022, new object[0]), NGUIText.Alignment.Left, 0);
	}

	/// <summary>
	/// The checks run in a fixed order, and the first one that fails shows its tip or does nothing
	/// and returns.
	/// </summary>
	private void OnClickEnter()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		FB_SceneClass dataById = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
		if (!dataById.CanEnterCopyScene)
		{
			MessageTipManager.ShowTips(2003188, new object[0]);
			return;
		}
		// This blocks entry while the player is already in the scene this panel enters.
		if (dataById.Type == 2 && dataById.SceneID == 1410)
		{
			MessageTipManager.ShowTips(24021, new object[0]);
			return;
		}
		// On cooldown, IsCopySceneCD is passed true and the method returns with no tip of its own.
		if (GameManager.gameManager.IsCopySceneCD(this.m_CopySCData.Id, true))
		{
			return;
		}
		if (this.m_CopySCData != null)
		{
			if (!this.bIsEnough)
			{
				MessageTipManager.ShowTips(15100106, new object[0]);
				return;
			}
			// A team member gets a confirm box instead of entering. OK runs
			// LeaveTeamAndGoCopyScene and cancel runs JumpTeamUI, and both receive the copy scene
			// id as param.
			if (Singleton<ObjManager>.Instance.MainPlayer.IsInTeam())
			{
				MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(24033, new object[0]), string.Empty, new MessageBoxLogic.OnOKClickParam(this.LeaveTeamAndGoCopyScene), new MessageBoxLogic.OnCancelClickParam(this.JumpTeamUI), this.m_CopySCData.Id, null, NGUIText.Alignment.Center, -1, -1, StrDictionary.GetClientDictionaryString(1990001, new object[0]), StrDictionary.GetClientDictionaryString(1662073, new object[0]), null, null, null, -1);
				return;
			}
			// The panel is closed before the enter request is sent.
			UIManager.CloseUI(584, true, false, null, new object[0]);
			CG_RequestGoToCopyScene msg_data = new CG_RequestGoToCopyScene();
			msg_data.CopySceneId = this.m_CopySCData.Id;
			NetworkSystem.Instance.SendMessage(msg_data);
		}
	}

	/// <summary>
	/// This forwards the copy scene id to the quit-team request, then closes UIs 77 and 580. It
	/// sends no enter request itself.
	/// </summary>
	public void LeaveTeamAndGoCopyScene(object param)
	{
		GameManager.gameManager.TeamManager.RequestQuitTeam(param);
		UIManager.CloseUI(77, true, false, null, new object[0]);
		UIManager.CloseUI(580, true, false, null, new object[0]);
	}

	/// <summary>
	/// Once UI 125 is shown, the callback fires Event_UpdateTeamInfo, and UI 580 is closed.
	/// </summary>
	public void JumpTeamUI(object param)
	{
		UIManager.ShowUI(125, delegate(bool bSync, object[] vParam)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamInfo, null);
		}, new object[0]);
		UIManager.CloseUI(580, true, false, null, new object[0]);
	}

	private UICommonTitle m_Title;

	private UIItemCtrl m_Square;

	private UIScrollView m_ScrollView;

	private UIGrid m_Grid;

	private GameObject m_Item;

	private UIButton m_HelpBtn;

	private UIButton m_EnterBtn;

	private GameObject itemRoot01;

	private int m_BitNum;

	private FB_CopySceneLimit m_CopySCData;

	/// <summary>
	/// This is true when the backpack held at least CostNum of the cost item at the time InitPanel
	/// ran.
	/// </summary>
	private bool bIsEnough;
}
