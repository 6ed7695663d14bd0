/*
 * Drives the panel for copy scene 1200, teamed on platform 5. It shows the configured reward
 * items, how many entries are left today, and how many extra entries can still be bought, with
 * buttons to challenge, invite, shout to a team, ask the partner to buy and buy. Awake loads the
 * scene limits, binds widgets by list index, fills the items and labels, and then calls OnEnable
 * itself. OnEnable subscribes UpdateInfo so the server can refresh the counts. Counts are read
 * from mission data packed as day * 100 + count, and a value whose day is not the current refresh
 * day counts as stale.
 */
using System;
using System.Collections.Generic;
using Framework.Managers;
using Games.Item;
using Games.LogicObj;
using Games.Team;
using Shark;
using UnityEngine;

public class MarryCopySceneUILogic : ComponentBase
{
	private Obj_MainPlayer vMainPlayer
	{
		get
		{
			return Singleton<ObjManager>.Instance.MainPlayer;
		}
	}

	private PlayerData vPlayData
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool;
		}
	}

	public override void Awake()
	{
		// The bit number for item show type 11501 is passed to every reward slot in
		// InitRewardItem.
		this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(11501);
		// The lookup can return null. In that case InitNumLabel leaves the count labels untouched,
		// both here and on every later update event.
		this.vCopySceneData = FB_CopySceneLimitProvider.Instance.GetDataById(this.m_CopySceneId);
		this.InitAttr();
		this.InitRewardItem();
		this.InitNumLabel();
		this.OnEnable();
	}

	public override void OnEnable()
	{
		UIManager.AddCacheUIInfo(UIInfo.MarryCopySceneUI);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMarryCopyScenePanelInfo, new Action(this.UpdateInfo));
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMarryCopyScenePanelInfo, new Action(this.UpdateInfo));
	}

	private void UpdateInfo()
	{
		this.InitNumLabel();
	}

	private void InitAttr()
	{
		AttributeList attrList = base.GetAttrList();
		// Every index refers to the prefab's attribute-list order; reordering the prefab lists
		// silently rebinds these widgets and buttons.
		this.m_ItemRoot = attrList.m_lstGameObj[0];
		this.m_BuyNumLabal = attrList.m_lstLabel[0];
		this.m_CurNumLabel = attrList.m_lstLabel[1];
		this.m_CostNumLabel = attrList.m_lstLabel[2];
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.ChallengeOnClick)));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.InvitePartnerOnClick)));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.InviteDiffSexFriendOnClick)));
		attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.ShoutToTeamOnClick)));
		attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.BuyNumForPartnerOnClick)));
		attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.BuyNumOnClick)));
	}

	public void ChallengeOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		// Only a team leader may send the enter request; a member gets a tip, and a player with no
		// team is offered BuildTeam through a confirmation box.
		if (Singleton<ObjManager>.Instance.MainPlayer.IsInTeam())
		{
			if (Singleton<ObjManager>.Instance.MainPlayer.IsTeamLeader())
			{
				CG_RequestGoToCopyScene cg_RequestGoToCopyScene = new CG_RequestGoToCopyScene();
				cg_RequestGoToCopyScene.CopySceneId = this.m_CopySceneId;
				NetworkSystem.Instance.SendMessage(cg_RequestGoToCopyScene);
			}
			else
			{
				MessageTipManager.ShowTips(1662069, new object[0]);
			}
		}
		else
		{
			MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(24023, new object[0]), null, new MessageBoxLogic.OnOKClick(this.BuildTeam), null, NGUIText.Alignment.Left, -1, -1, null, null, null);
		}
	}

	public void BuildTeam()
	{
		GameManager.gameManager.TeamManager.RequestBuildTeam(this.m_PlatformId);
	}

	public void InvitePartnerOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		// The code treats a partner guid of zero or less as having no partner.
		if (this.vPlayData.PartnerGuid <= 0L)
		{
			MessageTipManager.ShowTips(2030454, new object[0]);
			return;
		}
		bool partnerOnlineState = GameManager.gameManager.FriendManager.GetPartnerOnlineState();
		if (!partnerOnlineState)
		{
			MessageTipManager.ShowTips(2030455, new object[0]);
			return;
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		// Opening the team panel does not stop the flow; the invite below is sent whether or not
		// the player is already in a team.
		if (this.vMainPlayer.IsInTeam())
		{
			UIManager.ShowUI(UIInfo.UICreateTeam, null, new object[0]);
		}
		long partnerGuid = GameManager.gameManager.PlayerDataPool.PartnerGuid;
		string partnerName = GameManager.gameManager.PlayerDataPool.PartnerName;
		GameManager.gameManager.TeamManager.RequestInvitePlayer(partnerGuid, partnerName, this.m_PlatformId);
	}

	public void InviteDiffSexFriendOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		if (this.vMainPlayer.IsInTeam())
		{
			UIManager.ShowUI(UIInfo.UICreateTeam, null, new object[0]);
		}
		// The list comes from a pool and is handed back at the end of this method, so no reference
		// to it may be kept.
		List<FriendUnit> sortDiffFriendList = GameManager.gameManager.FriendManager.GetSortDiffFriendList();
		if (sortDiffFriendList.Count > 0)
		{
			// The integer Range excludes its upper bound, so index falls in 0 to Count - 1, and
			// the partner is one random opposite-sex friend from the list.
			int index = UnityEngine.Random.Range(0, sortDiffFriendList.Count);
			long guid = sortDiffFriendList[index].Guid;
			string name = sortDiffFriendList[index].Name;
			GameManager.gameManager.TeamManager.RequestInvitePlayer(guid, name, this.m_PlatformId);
		}
		else
		{
			MessageTipManager.ShowTips(2030459, new object[0]);
		}
		MyListPool<FriendUnit>.Recycle(sortDiffFriendList);
	}

	public void ShoutToTeamOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		if (this.vMainPlayer.IsInTeam())
		{
			if (this.vMainPlayer.IsTeamLeader())
			{
				// Both branches open the team panel with a callback that fires
				// Event_OnceShoutTeamTarget once the panel has loaded.
				if (GameManager.gameManager.TeamManager.GetTeamPlatformId() == this.m_PlatformId)
				{
					UIManager.ShowUI(UIInfo.UICreateTeam, new UILoadTask.OnOpenUIDelegate(this.Shout), new object[0]);
				}
				else
				{
					UIManager.ShowUI(UIInfo.UICreateTeam, new UILoadTask.OnOpenUIDelegate(this.SetTargetPlatformAndShout), new object[0]);
				}
			}
			else
			{
				// A non-leader member is offered to quit the current team instead of shouting.
				MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(24009, new object[0]), null, new MessageBoxLogic.OnOKClick(this.LeaveTeam), null, NGUIText.Alignment.Left, -1, -1, null, null, null);
			}
		}
		else
		{
			// The static flag is set before the build request, and it persists across instances of
			// this panel.
			MarryCopySceneUILogic.bShoutTeam = true;
			this.BuildTeam();
		}
	}

	public void LeaveTeam()
	{
		GameManager.gameManager.TeamManager.RequestQuitTeam(Singleton<ObjManager>.Instance.MainPlayer.GUID);
	}

	public void Shout(bool bSuccess, params object[] param)
	{
		CEventManager.Instance.FireEvent(EEventType.Event_OnceShoutTeamTarget, null);
	}

	public void SetTargetPlatformAndShout(bool bSuccess, params object[] param)
	{
		this.Shout(bSuccess, param);
	}

	private void InitRewardItem()
	{
		// Row 4 supplies the item ids and counts; if it is missing, the slots keep whatever they
		// already showed.
		FB_MarryShowItem dataById = FB_MarryShowItemProvider.Instance.GetDataById(4);
		if (dataById == null)
		{
			return;
		}
		Transform itemRootTr = this.m_ItemRoot.transform;
		// Child i of the item root shows item i of the row, so the number of children decides how
		// many rewards appear.
		for (int i = 0; i < itemRootTr.childCount; i++)
		{
			GameObject itemGo = itemRootTr.GetChild(i).gameObject;
			UIItemCtrl uiitemCtrl = this.CheckAndAddComp<UIItemCtrl>(itemGo, true, null);
			CItem cItem = new CItem();
			cItem.ItemId = dataById.GetItemIDList(i);
			cItem.ItemCount = dataById.GetItemCountList(i);
			uiitemCtrl.ChangeItem(cItem, this.m_BitNum);
			uiitemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
		}
	}

	private void InitNumLabel()
	{
		if (this.vCopySceneData == null)
		{
			return;
		}
		// The cost of 50 shown here matches the 50-currency threshold checked in BuyNumOnClick.
		this.m_CostNumLabel.text = "50";
		int mdvalue = this.GetMDValue(this.vCopySceneData.MDId);
		int mdvalue2 = this.GetMDValue(this.vCopySceneData.BuyAttendTimesMDID);
		int mdvalue3 = this.GetMDValue(2023);
		// Example: a value of 1503 means day 15 with 3 entries used. If the refresh day is not 15,
		// the stored counts are stale and both labels show 1.
		int refreshDay = TimeCheckHelp.CheckRefreshTime(mdvalue / 100, ERefreshType.Refresh_Today);
		int addJoinCount = this.GetAddJoinCount();
		string curNumText;
		string buyNumText;
		if (mdvalue / 100 != refreshDay)
		{
			curNumText = "[5fffb9]" + 1;
			buyNumText = "[5fffb9]" + 1;
		}
		else
		{
			// Example: 1 base attendance plus 1 bought (mdvalue2 % 100) plus 0 from items, minus 1
			// used, leaves 1. A result of zero is coloured red instead of green.
			int leftCount = this.vCopySceneData.AttendTimes + mdvalue2 % 100 + addJoinCount - mdvalue % 100;
			curNumText = ((leftCount != 0) ? ("[5fffb9]" + leftCount) : ("[FF5D6B]" + leftCount));
			// One purchase is counted per day here, so a stored purchase count of 1 leaves 0.
			leftCount = 1 - mdvalue3 % 100;
			buyNumText = ((leftCount != 0) ? ("[5fffb9]" + leftCount) : ("[FF5D6B]" + leftCount));
		}
		this.m_CurNumLabel.text = StrDictionary.GetClientDictionaryString(2030411, new object[]
		{
			curNumText
		});
		this.m_BuyNumLabal.text = StrDictionary.GetClientDictionaryString(2030413, new object[]
		{
			buyNumText
		});
	}

	private int GetAddJoinCount()
	{
		// -1 in the config marks a scene with no item-based extra attempts.
		if (this.vCopySceneData.UseItemAddCountID == -1)
		{
			return 0;
		}
		int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)this.vCopySceneData.UseItemAddCountID);
		int refreshDay = TimeCheckHelp.CheckRefreshTime(missionDataById / 100, ERefreshType.Refresh_Today);
		int addCount = 0;
		// The value uses the same day * 100 + count packing, and a stale day contributes no extra
		// attempts.
		if (missionDataById / 100 != refreshDay)
		{
			addCount = 0;
		}
		else
		{
			addCount = missionDataById % 100;
		}
		return addCount;
	}

	private int GetMDValue(int nMDId)
	{
		return GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)nMDId);
	}

	private void BuyNumForPartnerOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		if (this.vPlayData.PartnerGuid <= 0L)
		{
			MessageTipManager.ShowTips(2030454, new object[0]);
			return;
		}
		bool partnerOnlineState = GameManager.gameManager.FriendManager.GetPartnerOnlineState();
		if (!partnerOnlineState)
		{
			MessageTipManager.ShowTips(2030455, new object[0]);
			return;
		}
		int marryAskFubenTime = this.vPlayData.MarryAskFubenTime;
		// MarryAskFubenTime holds the game time at which the next ask is allowed. Example: a
		// stored value of 130 at Time.time 112.4 shows 17 remaining seconds.
		if ((float)marryAskFubenTime > Time.time)
		{
			MessageTipManager.ShowTips(2030493, new object[]
			{
				(int)((float)marryAskFubenTime - Time.time)
			});
			return;
		}
		MessageTipManager.ShowTips(2030479, new object[0]);
		CG_AskForMarryGift cg_AskForMarryGift = new CG_AskForMarryGift();
		cg_AskForMarryGift.GuildId = GameManager.gameManager.PlayerDataPool.PartnerGuid;
		// The partner's guid goes into the GuildId field, with request type 2.
		cg_AskForMarryGift.type = 2;
		NetworkSystem.Instance.SendMessage(cg_AskForMarryGift);
		// This starts a 30-second cooldown, truncated to whole seconds.
		this.vPlayData.MarryAskFubenTime = (int)(Time.time + 30f);
	}

	private void BuyNumOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		if (this.vPlayData.PartnerGuid <= 0L)
		{
			MessageTipManager.ShowTips(2030456, new object[0]);
			return;
		}
		// The check fails only when both balances are under 50; either currency alone is enough to
		// pass.
		if (this.vPlayData.Money.GetMoney_BindYuanBao() < 50 && this.vPlayData.Money.GetMoney_YuanBao() < 50)
		{
			MessageTipManager.ShowTips(3103, new object[0]);
			return;
		}
		// This check reads only the low two digits of value 2023 and does not compare the day as
		// InitNumLabel does.
		if (this.GetMDValue(2023) % 100 >= 1)
		{
			MessageTipManager.ShowTips(2030457, new object[0]);
			return;
		}
		bool partnerOnlineState = GameManager.gameManager.FriendManager.GetPartnerOnlineState();
		if (!partnerOnlineState)
		{
			// When the partner is offline, the player must confirm first. The OK button sends the
			// same purchase request that the online branch sends directly.
			MessageBoxLogic.OpenOKCancelBox(2030458, -1, new MessageBoxLogic.OnOKClick(this.AgreeBuyFubenTime), null, NGUIText.Alignment.Left);
		}
		else
		{
			CG_BuyCopySceneCout_Ask cg_BuyCopySceneCout_Ask = new CG_BuyCopySceneCout_Ask();
			cg_BuyCopySceneCout_Ask.CopySceneId = this.m_CopySceneId;
			NetworkSystem.Instance.SendMessage(cg_BuyCopySceneCout_Ask);
		}
	}

	private void AgreeBuyFubenTime()
	{
		CG_BuyCopySceneCout_Ask cg_BuyCopySceneCout_Ask = new CG_BuyCopySceneCout_Ask();
		cg_BuyCopySceneCout_Ask.CopySceneId = this.m_CopySceneId;
		NetworkSystem.Instance.SendMessage(cg_BuyCopySceneCout_Ask);
	}

	static MarryCopySceneUILogic()
	{
	}

	/// <summary>
	/// Passed to every team build and invite request, and compared with the team's platform before
	/// shouting.
	/// </summary>
	public int m_PlatformId = 5;

	private int m_CopySceneId = 1200;

	private int m_BitNum;

	private GameObject m_ItemRoot;

	private UILabel m_BuyNumLabal;

	private UILabel m_CurNumLabel;

	private UILabel m_CostNumLabel;

	public static bool bShoutTeam = false;

	private FB_CopySceneLimit vCopySceneData;
}
