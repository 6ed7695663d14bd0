/*
 * Base logic for one dungeon entry page: the open time, the used/total entry count, the join type
 * and level limit, the description and the reward icons, plus helpers for teams, cooldown clearing
 * and the scene check before entering. InitAttr must run first because it binds every label,
 * object and button from the prefab's AttributeList. InitEnterPanel then fills the page from an
 * activity row and the dungeon limit row found by its CopySceneID. Entry counts come from mission
 * data values whose last two digits hold a count and whose higher digits are checked against the
 * daily refresh. The button handlers are empty virtual hooks wired in InitAttr.
 */
using System;
using System.Text.RegularExpressions;
using Games.Item;
using Games.Logic;
using Games.MessageTip;
using Games.Network.UITool;
using Shark;
using UnityEngine;

public class EnterModelPanelLogic : ComponentBase
{
	protected UILabel m_TimeLimit;

	protected UILabel m_CountLimit;

	protected GameObject m_BuyAddBtn;

	protected UILabel m_TypeLimit;

	protected UILabel m_LevelLimit;

	protected UILabel m_CopySceneDesc;

	protected UIItemCtrl m_MenPiaoCtrl;

	protected UILabel m_MenPiaoCost;

	protected GameObject m_CDObj;

	protected UILabel m_CDLabel;

	protected UIScrollView m_CopySceneScrollView;

	protected UIGrid m_CopySceneGrid;

	protected GameObject m_CopySceneGiftItemObj;

	protected UIScrollView m_LimitScrollView;

	protected UIGrid m_LimitGift;

	protected Transform m_LimitGiftTr;

	protected GameObject m_MopUpLimitItemObj;

	protected GameObject m_Btn1;

	protected GameObject m_Btn2;

	protected GameObject m_Btn3;

	protected FB_ActivityBase m_Data;

	protected FB_CopySceneLimit m_CopySceneData;

	private GameObject itemRoot01;

	protected int m_EXPSceneGiftItemBitNum;

	/// <summary>
	/// Fixed prefab layout: game objects 0 to 11, labels 0 to 6, and buttons 0 to 4 bound in order
	/// to buy-count, Btn1, Btn2, Btn3 and CD. Every slot is indexed directly, so the prefab must
	/// fill all of them.
	/// </summary>
	protected void InitAttr()
	{
		AttributeList attrList = this.GetAttrList();
		this.m_BuyAddBtn = attrList.m_lstGameObj[0];
		this.m_MenPiaoCtrl = this.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[1], true);
		this.m_CDObj = attrList.m_lstGameObj[2];
		this.m_CopySceneScrollView = attrList.m_lstGameObj[3].GetComponent<UIScrollView>();
		this.m_CopySceneGrid = attrList.m_lstGameObj[4].GetComponent<UIGrid>();
		this.m_CopySceneGiftItemObj = attrList.m_lstGameObj[5];
		this.m_LimitScrollView = attrList.m_lstGameObj[6].GetComponent<UIScrollView>();
		this.m_LimitGift = attrList.m_lstGameObj[7].GetComponent<UIGrid>();
		this.m_LimitGiftTr = this.m_LimitGift.transform;
		this.m_MopUpLimitItemObj = attrList.m_lstGameObj[8];
		this.m_Btn1 = attrList.m_lstGameObj[9];
		this.m_Btn2 = attrList.m_lstGameObj[10];
		this.m_Btn3 = attrList.m_lstGameObj[11];
		this.m_TimeLimit = attrList.m_lstLabel[0];
		this.m_CountLimit = attrList.m_lstLabel[1];
		this.m_TypeLimit = attrList.m_lstLabel[2];
		this.m_LevelLimit = attrList.m_lstLabel[3];
		this.m_CopySceneDesc = attrList.m_lstLabel[4];
		this.m_MenPiaoCost = attrList.m_lstLabel[5];
		this.m_CDLabel = attrList.m_lstLabel[6];
		// Computed once here and then passed to every reward icon created in InitEnterPanel.
		this.m_EXPSceneGiftItemBitNum = Utils.GetBitNumOfItemShowTypeList(3903);
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.BuyAddCountBtnOnClick)));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.Btn1OnClick)));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.Btn2OnClick)));
		attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.Btn3OnClick)));
		attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.CDBtnOnClick)));
	}

	/// <summary>
	/// bIsCanBuyCount shows the buy-count button and bIsNeedMenPiao shows the ticket item.
	/// m_CopySceneData is set here, and BuildTeam, DoClearCD and GetAddJoninCount read it, so those
	/// need this call first.
	/// </summary>
	public virtual void InitEnterPanel(FB_ActivityBase vData, bool bIsCanBuyCount, bool bIsNeedMenPiao)
	{
		if (this.itemRoot01 == null)
		{
			this.itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
		}
		this.m_Data = vData;
		this.m_CopySceneData = FB_CopySceneLimitProvider.Instance.GetDataById(vData.CopySceneID);
		if (bIsNeedMenPiao)
		{
			this.m_MenPiaoCtrl.gameObject.SetActive(true);
		}
		else
		{
			this.m_MenPiaoCtrl.gameObject.SetActive(false);
		}
		if (bIsCanBuyCount)
		{
			this.m_BuyAddBtn.SetActive(true);
		}
		else
		{
			this.m_BuyAddBtn.SetActive(false);
		}
		this.m_TimeLimit.text = this.m_Data.TimeDesc;
		// Each mission data value packs two parts. value / 100 is compared with the refresh day,
		// and value % 100 is a count that only holds while that part matches.
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)this.m_CopySceneData.MDId);
		int missionDataById2 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)this.m_CopySceneData.BuyAttendTimesMDID);
		int refreshDay = TimeCheckHelp.CheckRefreshTime(missionDataById / 100, ERefreshType.Day);
		int addJoninCount = this.GetAddJoninCount();
		// If the used count is stale, nothing counts as used and the text is "0/total". Bought
		// extra entries join the total only when their value is current. For example, Rounds 3,
		// item bonus 1, and a stale bought value give "0/4".
		if (missionDataById / 100 != refreshDay)
		{
			System.Text.StringBuilder stringBuilder = MyStrBuilder.Get();
			stringBuilder.Append("0/");
			if (missionDataById2 / 100 != refreshDay)
			{
				int value = vData.Rounds + addJoninCount;
				stringBuilder.Append(value);
			}
			else
			{
				int value2 = vData.Rounds + addJoninCount + missionDataById2 % 100;
				stringBuilder.Append(value2);
			}
			string content = stringBuilder.ToString();
			MyStrBuilder.Recycle(stringBuilder);
			this.m_CountLimit.text = content;
		}
		else if (missionDataById2 / 100 != refreshDay)
		{
			// Here the used count is current but the bought count is stale. With Rounds 3, bonus 1
			// and used 2: left = 2, total = 4, and the text is "2/4". The left count is clamped at
			// 0, so with used 6 the text reads "4/4", never "6/4".
			int leftCount = vData.Rounds + addJoninCount - missionDataById % 100;
			int totalCount = vData.Rounds + addJoninCount;
			if (leftCount < 0)
			{
				leftCount = 0;
			}
			System.Text.StringBuilder stringBuilder2 = MyStrBuilder.Get();
			stringBuilder2.Append(totalCount - leftCount);
			stringBuilder2.Append("/");
			stringBuilder2.Append(totalCount);
			string content2 = stringBuilder2.ToString();
			MyStrBuilder.Recycle(stringBuilder2);
			this.m_CountLimit.text = content2;
		}
		else
		{
			// Here both counts are current. With Rounds 3, bonus 1, bought 1 and used 2: left = 3,
			// total = 5, and the text is "2/5".
			int leftCount = vData.Rounds + addJoninCount + missionDataById2 % 100 - missionDataById % 100;
			int totalCount = vData.Rounds + missionDataById2 % 100 + addJoninCount;
			if (leftCount < 0)
			{
				leftCount = 0;
			}
			System.Text.StringBuilder stringBuilder3 = MyStrBuilder.Get();
			stringBuilder3.Append(totalCount - leftCount);
			stringBuilder3.Append("/");
			stringBuilder3.Append(totalCount);
			string content3 = stringBuilder3.ToString();
			MyStrBuilder.Recycle(stringBuilder3);
			this.m_CountLimit.text = content3;
		}
		this.m_TypeLimit.text = this.m_Data.ActivityTxtType;
		// Join limit type 0 appends string 1671003 to JoinLimit and type 2 appends 1671004. Any
		// other type leaves m_LevelLimit's previous text.
		int joinLimitType = vData.JoinLimitType;
		if (joinLimitType != 0)
		{
			if (joinLimitType == 2)
			{
				this.m_LevelLimit.text = vData.JoinLimit + StrDictionary.GetClientDictionaryString(1671004, new object[0]);
			}
		}
		else
		{
			this.m_LevelLimit.text = vData.JoinLimit + StrDictionary.GetClientDictionaryString(1671003, new object[0]);
		}
		// Removes every square-bracketed run that holds no inner brackets, such as NGUI colour
		// tags. For example, "[ff0000]Boss[-] drops" becomes "Boss drops".
		Regex regex = new Regex("\\[[^\\[\\]]+\\]", RegexOptions.IgnoreCase);
		string clientDictionaryString = StrDictionary.GetClientDictionaryString(this.m_Data.IntroduceId, new object[0]);
		this.m_CopySceneDesc.text = regex.Replace(clientDictionaryString, "");
		if (this.itemRoot01 == null)
		{
			this.itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
		}
        // Hides the grid's current children first, so a repeated call rebuilds the reward row
        // instead of adding to it. itemRoot01 is passed with the template to both calls.
        NGUITools.HideChildren(this.m_CopySceneGrid, this.itemRoot01, 0);
		for (int i = 0; i < vData.RewardIDListLength; i++)
		{
			// A reward is skipped if its id is -1 or if the player's YuanShen data says not to
			// show it, so the row can have fewer icons than RewardIDListLength.
			if (vData.GetRewardIDList(i) != -1 && GameManager.gameManager.PlayerDataPool.YuanShenData.CheckShowHuaShenExp(vData.GetRewardIDList(i)))
			{
				GameObject childSample = NGUITools.GetChild(this.m_CopySceneGrid.gameObject, this.itemRoot01, this.m_CopySceneGiftItemObj);
				UIItemCtrl uIItemCtrl = this.CheckAndAddComp<UIItemCtrl>(childSample, true);
				CItem cItem = new CItem();
				cItem.ItemId = vData.GetRewardIDList(i);
				uIItemCtrl.ChangeItem(cItem, this.m_EXPSceneGiftItemBitNum);
				uIItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
			}
		}
		// The grid is repositioned and the scroll view reset only after all icons are added, so
		// the layout covers the final set.
		this.m_CopySceneGrid.Reposition();
		this.m_CopySceneScrollView.ResetPosition();
	}

	/// <summary>
	/// The Btn1 to Btn3 and buy-count handlers do nothing here. The buttons bound in InitAttr call
	/// these virtual methods, so a derived page supplies their behaviour.
	/// </summary>
	public virtual void Btn1OnClick()
	{
	}

	public virtual void Btn2OnClick()
	{
	}

	public virtual void Btn3OnClick()
	{
	}

	public virtual void BuyAddCountBtnOnClick()
	{
	}

	public virtual void CDBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
	}

	/// <summary>
	/// Checks the running scene's FB_SceneClass row. A missing row returns false with no tip. A
	/// scene that forbids copy scenes shows tip 2003188, and scene type 2 or scene 101 shows tip
	/// 24021. Only a scene that passes all three checks returns true.
	/// </summary>
	public bool JugleGotoCopyScene()
	{
		FB_SceneClass dataById = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
		if (dataById == null)
		{
			return false;
		}
		if (!dataById.CanEnterCopyScene)
		{
			MessageTipManager.ShowTips(2003188, new object[0]);
			return false;
		}
		if (dataById.Type == 2 || dataById.SceneID == 101)
		{
			MessageTipManager.ShowTips(24021, new object[0]);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Opens the team window and then closes the entry window.
	/// </summary>
	public void ShowTeamInfo()
	{
		UIManager.ShowUI(UIConfig.TeamInfoUI, null, new object[0]);
		UIManager.CloseUI(UIConfig.CopySceneEnter, true, false, null, new object[0]);
	}

	public void LeaveTeam()
	{
		GameManager.gameManager.TeamManager.RequestQuitTeam(Singleton<ObjManager>.Instance.MainPlayer.GUID);
	}

	public void BuildTeam()
	{
		GameManager.gameManager.TeamManager.RequestBuildTeam(this.m_CopySceneData.TeamPlatformId);
	}

	/// <summary>
	/// Checks that 50 ZENGFU money can be spent before asking the server to clear this dungeon's
	/// cooldown. Otherwise it only shows tip 3103 and sends nothing.
	/// </summary>
	public void DoClearCD()
	{
		if (GameManager.gameManager.PlayerDataPool.Money.CanDelMoney(MONEYTYPE.MONEYTYPE_ZENGFU, 50L))
		{
			CG_ClearCopySceneCD_Ask cG_ClearCopySceneCD_Ask = new CG_ClearCopySceneCD_Ask();
			cG_ClearCopySceneCD_Ask.CopySceneId = this.m_CopySceneData.Id;
			NetworkSystem.Instance.SendMessage(cG_ClearCopySceneCD_Ask);
		}
		else
		{
			MessageTipManager.ShowTips(3103, new object[0]);
		}
	}

	/// <summary>
	/// Event_UpdateTeamInfo is fired from the ShowUI callback, so it runs once the team window has
	/// been shown, not when it was requested. The entry window is closed right after the request.
	/// </summary>
	public void JumpTeamUI(object param)
	{
		UIManager.ShowUI(UIConfig.TeamInfoUI, delegate(bool bSync, object[] vParam)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamInfo, (Action)null);
		}, new object[0]);
		UIManager.CloseUI(UIConfig.CopySceneEnter, true, false, null, new object[0]);
	}

	public void OnExit()
	{
	}

	/// <summary>
	/// param is passed as is as the quit-team argument, and the team-create and entry windows are
	/// then closed.
	/// </summary>
	public void LeaveTeamAndGoCopyScene(object param)
	{
		GameManager.gameManager.TeamManager.RequestQuitTeam(param);
		UIManager.CloseUI(UIConfig.TeamCreate, true, false, null, new object[0]);
		UIManager.CloseUI(UIConfig.CopySceneEnter, true, false, null, new object[0]);
	}

	/// <summary>
	/// Bonus entries from items. A row with UseItemAddCountID -1 has none, so the result is 0.
	/// Otherwise the last two digits of that mission value count only while its higher digits match
	/// the refresh day. For example, a current 1203 gives 3 and a stale value gives 0.
	/// </summary>
	public int GetAddJoninCount()
	{
		if (this.m_CopySceneData.UseItemAddCountID == -1)
		{
			return 0;
		}
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)this.m_CopySceneData.UseItemAddCountID);
		int refreshDay = TimeCheckHelp.CheckRefreshTime(missionDataById / 100, ERefreshType.Day);
		int result = 0;
		if (missionDataById / 100 != refreshDay)
		{
			result = 0;
		}
		else
		{
			result = missionDataById % 100;
		}
		return result;
	}
}
