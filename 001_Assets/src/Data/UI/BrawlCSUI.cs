/*
 * Shows a timed activity panel. Awake fills the labels and three reward slots from the activity
 * record with id 9 and the copy-scene limit record with id 60, works out how many attempts are
 * left today from packed mission data, and picks which enter button is visible. EnterBtnOnClick
 * later reads that visible button to refuse entry. The reward effect follows the
 * EMD_BRAWLCS_REWARD mission value through RefreshRewardState, which runs once in Awake and again
 * whenever Event_RefreshBrawlRewardState fires while the listener is registered.
 */
using System.Collections.Generic;
using System.Text;
using Common;
using Games.GlobeDefine;
using Games.Item;
using ResData;
using Shark;
using UnityEngine;

public class BrawlCSUI : ComponentBase
{
	/// <summary>
	/// Used both as the effect asset name under the WSUIeffect/ folder and as the effect group name
	/// that OnDisable removes, so the two always match.
	/// </summary>
	private string RewardEffectName = "WS_ui_canyujiang_01";
		
	private void SetAttributes()
	{
	}

	private UILabel m_TimeLabel;

	private UILabel m_CountLabel;

	private UILabel m_TypeLabel;

	private UILabel m_LevelLabel;

	private UILabel m_DescLabel;

	private UIItemCtrl m_itemCtrl1;

	private UIItemCtrl m_itemCtrl2;

	private UIItemCtrl m_itemCtrl3;

	private GameObject m_BtnEnable;

	private GameObject m_BtnDisable;

	private GameObject m_RewardEffect;

	/// <summary>
	/// Display flag value passed to every reward slot's ChangeItem; it is computed once in Awake.
	/// </summary>
	private int m_bitNum;

	public override void Awake()
	{
		this.SetAttributes();
		AttributeList attrList = this.GetAttrList();
		// Label and object indices follow the prefab's attribute list order, so a reordered prefab
		// binds the wrong widgets without any error.
		this.m_TimeLabel = attrList.m_lstLabel[0];
		this.m_CountLabel = attrList.m_lstLabel[1];
		this.m_TypeLabel = attrList.m_lstLabel[2];
		this.m_LevelLabel = attrList.m_lstLabel[3];
		this.m_DescLabel = attrList.m_lstLabel[4];
		this.m_BtnEnable = attrList.m_lstGameObj[6];
		this.m_BtnDisable = attrList.m_lstGameObj[7];
		this.m_RewardEffect = attrList.m_lstGameObj[8];
		this.m_itemCtrl1 = base.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[3].gameObject, true, null);
		this.m_itemCtrl2 = base.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[4].gameObject, true, null);
		this.m_itemCtrl3 = base.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[5].gameObject, true, null);
		List<UIButton> lstUIButton = attrList.m_lstUIButton;
		lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.RewardBtnOnClick)));
		lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.CloseBtnOnClick)));
		lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.EnterBtnOnClick)));
		this.m_bitNum = Utils.GetBitNumOfItemShowTypeList(10002);
		attrList.m_lstGameObj[0].GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(42005, new object[0]);
		attrList.m_lstGameObj[1].SetActive(false);
		FB_ActivityBase activityBase = FB_ActivityBaseProvider.Instance.GetDataById(9);
		if (activityBase != null)
		{
			this.m_TimeLabel.text = activityBase.TxtTips;
			this.m_TypeLabel.text = ((activityBase.OpenTimeType != 0) ? StrDictionary.GetClientDictionaryString(2003211, new object[0]) : StrDictionary.GetClientDictionaryString(2003210, new object[0]));
			// Reward slots 0 to 2 of the activity map one-to-one onto the three item controls; a
			// slot whose item record is missing keeps whatever the prefab shows.
			FB_CommonItem firstRewardItem = FB_CommonItemProvider.Instance.GetDataById(activityBase.GetRewardIDList(0));
			if (firstRewardItem != null)
			{
				CItem ci = new CItem();
				ci.ItemId = firstRewardItem.Id;
				this.m_itemCtrl1.ChangeItem(ci, this.m_bitNum);
				this.m_itemCtrl1.SetBtnOnClickNoneBtnAndNoneGetPath();
			}
			FB_CommonItem secondRewardItem = FB_CommonItemProvider.Instance.GetDataById(activityBase.GetRewardIDList(1));
			if (secondRewardItem != null)
			{
				CItem ci = new CItem();
				ci.ItemId = secondRewardItem.Id;
				this.m_itemCtrl2.ChangeItem(ci, this.m_bitNum);
				this.m_itemCtrl2.SetBtnOnClickNoneBtnAndNoneGetPath();
			}
			FB_CommonItem thirdRewardItem = FB_CommonItemProvider.Instance.GetDataById(activityBase.GetRewardIDList(2));
			if (thirdRewardItem != null)
			{
				CItem ci = new CItem();
				ci.ItemId = thirdRewardItem.Id;
				this.m_itemCtrl3.ChangeItem(ci, this.m_bitNum);
				this.m_itemCtrl3.SetBtnOnClickNoneBtnAndNoneGetPath();
			}
		}
		FB_CopySceneLimit copySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(60);
		if (copySceneLimit != null)
		{
			this.m_LevelLabel.text = copySceneLimit.MinLvl.ToString();
			this.m_DescLabel.text = StrDictionary.GetClientDictionaryString(copySceneLimit.IntroduceId, new object[0]);
			// Both buttons are hidden first so that exactly one of them ends up active below.
			this.m_BtnEnable.SetActive(false);
			this.m_BtnDisable.SetActive(false);
			int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)copySceneLimit.MDId);
			// The mission value packs a refresh stamp above the last two decimal digits and the
			// attended count in them, so a stored 1203 gives count 3 and stamp 12.
			int attendedCount = missionDataById % 100;
			int refreshDay = TimeCheckHelp.CheckRefreshTime(missionDataById / 100, ERefreshType.ERT_Day);
			// If CheckRefreshTime maps the stored stamp to a different one, the count belongs to
			// an earlier period and today counts as zero attempts.
			if (missionDataById / 100 != refreshDay)
			{
				attendedCount = 0;
			}
			StringBuilder stringBuilder = MyStrBuilder.Get();
			// Out of attempts: the remaining count is drawn in red and the disabled button is
			// shown, so with AttendTimes 3 and count 3 the label shows 0/3.
			if (attendedCount >= copySceneLimit.AttendTimes)
			{
				stringBuilder.Append("[FF0A0A]");
				stringBuilder.Append(copySceneLimit.AttendTimes - attendedCount);
				stringBuilder.Append("[-][CCD5E5]/");
				stringBuilder.Append(copySceneLimit.AttendTimes);
				stringBuilder.Append("[-]");
				this.m_BtnDisable.SetActive(true);
			}
			else
			{
				stringBuilder.Append("[CCD5E5]");
				stringBuilder.Append(copySceneLimit.AttendTimes - attendedCount);
				stringBuilder.Append("/");
				stringBuilder.Append(copySceneLimit.AttendTimes);
				stringBuilder.Append("[-]");
				this.m_BtnEnable.SetActive(true);
			}
			string countText = stringBuilder.ToString();
			MyStrBuilder.Recycle(stringBuilder);
			this.m_CountLabel.text = countText;
			// Runs only when the limit record exists, so without that record the reward effect
			// keeps its prefab state until the event fires.
			this.RefreshRewardState(false);
		}
		this.OnEnable();
	}

	public override void OnDestroy()
	{
		this.OnDisable();
		this.m_TimeLabel = null;
		this.m_CountLabel = null;
		this.m_TypeLabel = null;
		this.m_LevelLabel = null;
		this.m_DescLabel = null;
		this.m_itemCtrl1 = null;
		this.m_itemCtrl2 = null;
		this.m_itemCtrl3 = null;
		this.m_BtnEnable = null;
		this.m_BtnDisable = null;
		this.m_RewardEffect = null;
	}

	/// <summary>
	/// Only sends the claim request; the effect is not touched here and changes only when
	/// Event_RefreshBrawlRewardState fires.
	/// </summary>
	public void RewardBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		CG_GetBrawlReward message = new CG_GetBrawlReward();
		NetworkSystem.Instance.SendMessage(message);
	}

	public void CloseBtnOnClick()
	{
		UIManager.CloseUI(UIInfo.BrawlCSUI, true, false, null);
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
	}

	public void EnterBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		// A visible disabled button, set in Awake when the attempts ran out, is the signal to
		// refuse entry.
		if (this.m_BtnDisable.activeSelf)
		{
			MessageTipManager.ShowTips(42004, new object[0]);
			return;
		}
		// While in a team the player gets only a confirm box whose OK callback requests leaving
		// the team; no entry is sent from this click.
		if (GameManager.gameManager.TeamManager.TeamId > 0)
		{
			MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1062, new object[0]), "", new MessageBoxLogic.OnOKClickParam(GameManager.gameManager.TeamManager.RequestQuitTeam), null, 54, null, NGUIText.Alignment.Center, -1, -1, null, null, null, null, null, -1);
			return;
		}
		if (GameManager.gameManager.RunningScene == 54)
		{
			MessageTipManager.ShowTips(24021, new object[0]);
			return;
		}
		if (!this.IsInActivityTime())
		{
			MessageTipManager.ShowTips(3369, new object[0]);
			return;
		}
		CG_EnterBrawlCS message = new CG_EnterBrawlCS();
		NetworkSystem.Instance.SendMessage(message);
	}

	/// <summary>
	/// Returns true when any open-time slot i has both its begin time and its matching end-time
	/// entry triggered for the activity's time type; a missing record or an empty slot list gives
	/// false.
	/// </summary>
	private bool IsInActivityTime()
	{
		FB_ActivityBase activityBase = FB_ActivityBaseProvider.Instance.GetDataById(9);
		if (activityBase == null)
		{
			return false;
		}
		for (int i = 0; i < activityBase.OpenTimeListLength; i++)
		{
			bool isBeginTriggered = TimeCheckHelp.Instance.IsTrigger_BeginTime((ETimeType)activityBase.OpenTimeType, activityBase.GetOpenTimeList(i));
			bool isEndTriggered = TimeCheckHelp.Instance.IsTrigger_EndTime((ETimeType)activityBase.OpenTimeType, activityBase.GetEndTimeList(i));
			if (isBeginTriggered && isEndTriggered)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// A true argument always hides the effect without reading mission data; false shows it when
	/// EMD_BRAWLCS_REWARD equals 1 and hides it for any other value.
	/// </summary>
	public void RefreshRewardState(bool force)
	{
		if (force)
		{
			this.m_RewardEffect.SetActive(false);
			return;
		}
		if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMD_BRAWLCS_REWARD) == 1)
		{
			StringBuilder stringBuilder = MyStrBuilder.Get();
			stringBuilder.Append("WSUIeffect/");
			stringBuilder.Append(this.RewardEffectName);
			string effectPath = stringBuilder.ToString();
			MyStrBuilder.Recycle(stringBuilder);
			EffectManager.Instance.CreateEffect(effectPath, this.m_RewardEffect, 0, this.RewardEffectName, -1, null, false);
			this.m_RewardEffect.SetActive(true);
		}
		else
		{
			this.m_RewardEffect.SetActive(false);
		}
	}

	public override void OnEnable()
	{
    CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_RefreshBrawlRewardState, RefreshRewardState);
	}

	public override void OnDisable()
	{
    CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_RefreshBrawlRewardState, RefreshRewardState);
		EffectManager.Instance.RemoveByGroupName(this.RewardEffectName);
	}
}
