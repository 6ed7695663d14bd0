/*
 * Runs the recharge reward panel. Awake binds widgets, shows the activity description sprite and,
 * when server time lies inside the activity window, picks a reward row from the award table by
 * world level and award index and lays out its items. SetBtnState chooses between the claim button
 * and the recharge button from a mission counter, and runs again whenever
 * Event_UpdateXianYuRecharge fires. CountDown runs from Update to show the time until the activity
 * ends and to set m_isTimeOut, which the recharge button's callback reads.
 */
using UnityEngine;
using Shark;
using System.Collections.Generic;
using System;
using System.Text;
using Games.Item;
using Games.GlobeDefine;

/// <summary>
/// 神奖即领Logic
/// </summary>
public class ReChargeActLogic : ComponentBase
{
	#region Prefab绑定
	private UIGrid		m_RewardGrid;		//奖励预制
	private GameObject	m_RewardObj;		//奖励图标
	private GameObject	m_YiLingQuBtn;		//已领取
	private GameObject	m_NoLingQuBtn;		//去测算
	private GameObject	m_LingQuBtn;		//领取
	private GameObject	m_EffReCharge;		//领取光效
	private GameObject	m_EffLingQu;		//领取光效
	private UILabel		m_TimeLable;		//倒计时
	private UISprite	m_DicInfo;			//活动说明
	#endregion
	
	/// <summary>
	/// Becomes true once CountDown sees that the end time has passed; nothing after Awake sets it
	/// back to false.
	/// </summary>
	private bool m_isTimeOut;

	#region Event
	public void HandlerOnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateXianYuRecharge, SetBtnState);
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateXianYuRecharge, SetBtnState);
	}
	#endregion

	public override void Update()
	{
		CountDown();
	}
	
	/// <summary>
	/// 判断当前时间是否在活动时间段内
	/// </summary>
	public bool IsOpenActivityReCharge()
	{
		ServerConfig tServerData = GameManager.gameManager.ServerCfg;
		DateTime tNow = new System.DateTime(ServerTimeHelper.CurServerTime * 10000);
		// The window includes its start time and excludes its end time.
		if (tNow >= tServerData.ActivityRechargeStart && tNow < tServerData.ActivityRechargeEnd)
		{
			return true;
		}
		return false;
	}
	
	public void CountDown()
	{
		DateTime tEndTime = GameManager.gameManager.ServerCfg.ActivityRechargeEnd;
		DateTime tNow = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		if (tNow < tEndTime)
		{
			TimeSpan RemainLeftTime = tEndTime - tNow;
			// nTime1 is declared at the bottom of the class. Comparing the seconds component
			// limits the label rebuild to once per second, even though this runs on every Update.
			if (nTime1 != RemainLeftTime.Seconds)  
			{
				nTime1 = (int)RemainLeftTime.Seconds;
				StringBuilder strbulTime = MyStrBuilder.Get();
				if (RemainLeftTime.Days != 0)
				{
					strbulTime.Append((int)RemainLeftTime.Days);
					strbulTime.Append(Utils.Day);
					strbulTime.Append((int)RemainLeftTime.Hours);
					strbulTime.Append(Utils.Hour);
				}
				else if (RemainLeftTime.Hours != 0)
				{
					strbulTime.Append((int)RemainLeftTime.Hours);
					strbulTime.Append(Utils.Hour);
					strbulTime.Append((int)RemainLeftTime.Minutes);
					strbulTime.Append(Utils.Minute);
				}
				else
				{
					strbulTime.Append((int)RemainLeftTime.Minutes);
					strbulTime.Append(Utils.Minute);
				}
				
				var strTime = strbulTime.ToString();
				MyStrBuilder.Recycle(strbulTime);
				m_TimeLable.text = strTime;
			}
		}
		else
		{
			m_TimeLable.text = StrDictionary.GetClientDictionaryString(1671001);
			m_isTimeOut = true;
		}
	}

	public override void Awake()
	{
		m_isTimeOut = false;
		
		InitInspector();
		
		InitGift();
		
		HandlerOnEnable();
		
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	private void InitInspector()
	{
		var vAtt = this.transform.GetComponent<AttributeList>();
		List<GameObject> lstGo = vAtt.m_lstGameObj;
		m_RewardGrid		= lstGo[0].GetComponent<UIGrid>();
		m_RewardObj			= lstGo[1];
		m_YiLingQuBtn		= lstGo[2];
		m_NoLingQuBtn		= lstGo[3];
		m_LingQuBtn			= lstGo[4];
		m_EffReCharge		= lstGo[5];
		m_EffLingQu			= lstGo[6];

		List<UISprite> lstSprite = vAtt.m_lstSprite;
		m_DicInfo			= lstSprite[0];
		
		List<UILabel> lstLabel = vAtt.m_lstLabel;
		m_TimeLable			= lstLabel[0];
		
		List<UIButton> lstBtn = vAtt.m_lstUIButton;
		lstBtn[0].onClick.Add(new EventDelegate(LingQuOnClick));
		lstBtn[1].onClick.Add(new EventDelegate(OnRechargeBtnClick));
	}
	
	public void InitGift()
	{
		ServerConfig tGiftData = GameManager.gameManager.ServerCfg;
		// The description sprite is shown when the festival entry is missing. When the entry has a
		// sprite name, the sprite is shown with that name. It is hidden when the name is null.
		FB_SYHFestivalDic tDic = FB_SYHFestivalDicProvider.Instance.GetDataById(tGiftData.ActivityIdRecharge);
		if (tDic == null)
		{
			m_DicInfo.gameObject.SetActive(true);
		}
		else
		{
			if (tDic.ActivityDic != null)
			{
				m_DicInfo.spriteName = tDic.ActivityDic;
				m_DicInfo.gameObject.SetActive(true);
			}
			else
			{
				m_DicInfo.gameObject.SetActive(false);
			}
		}   
		
		ServerConfig tServerData = GameManager.gameManager.ServerCfg;
		// The reward layout is skipped entirely when base row 1 is missing or the activity is
		// closed. In that case SetBtnState does not run here and only runs when the event fires.
		if (FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById((int)1) == null)
		{
			return;
		}
		
		if (!IsOpenActivityReCharge())
        {
            return;
        }

		#region 获取数据
		int worldLvl = tServerData.ActivityRechargeWorldLvl;
		int AwardIndex = tServerData.ActivityRechargeAwardIndex;
		List<FB_SYHXianYuShengHuiAward> tAwardAll = GetAwardList();
		FB_SYHXianYuShengHuiAward tAward = null;
		// Scans rows in table order that match the award index and XianYu id 1. It keeps the last
		// row whose LevelLimit the world level reaches and stops at the first one it does not. For
		// example, limits 0, 50 and 100 with world level 70 select the 50 row.
		for (int j = 0; j < tAwardAll.Count; j++)
		{
			if (tAwardAll[j].ParmSec == AwardIndex && tAwardAll[j].XianYuId == 1)
			{
				if (worldLvl < tAwardAll[j].LevelLimit)
				{
					break;
				}
				tAward = tAwardAll[j];
			}
		}

		if (tAward == null)
		{
			return;
		}
		
		FB_SYHBonusByStage tReward = FB_SYHBonusByStageProvider.Instance.GetDataById((int)tAward.AwardIdex);
		if (tReward == null)
		{
			return;
		}
		#endregion
		
		#region 生成奖励物品
		
		// Item ids of zero or below are skipped. Each added child takes its count from the item
		// number list at the same index.
		for (int i = 0; i < tReward.ItemIDListLength; i++)
		{
			if (tReward.GetItemIDList(i) > 0)
			{
				GameObject tGo = NGUITools.AddChild(m_RewardGrid.gameObject, m_RewardObj, false);
				UIItemCtrl m_Item = CheckAndAddComp<UIItemCtrl>(tGo);
				CItem item = new CItem();
				item.ItemShowGetPath = false;
				item.ItemId = tReward.GetItemIDList(i);
				item.ItemCount = tReward.GetItemNumList(i);
				item.BindFlag = true;
				m_Item.ChangeItem(item);
				m_Item.SetBtnOnClickNoneBtnAndNoneGetPath();
			}
			m_RewardGrid.Reposition();
		}
		#endregion

		SetBtnState();
	}

	/// <summary>
	/// 设置已领取图标
	/// </summary>
	public void YiSetLingQu(bool IsLingQu)
	{
		for (int i = 0; i < m_RewardGrid.GetChildList().Count; i++)
		{
			// Each reward child needs a child named YiLingQu, or Find returns null and this line
			// throws.
			m_RewardGrid.GetChildList()[i].transform.Find("YiLingQu").gameObject.SetActive(IsLingQu);
		}
	}

	/// <summary>
	/// 设置按钮状态
	/// </summary>
	public void SetBtnState()
	{
		//充值按钮
		if (m_EffReCharge.transform.childCount == 0)
		{
			// The effect is created only when the holder has no children, so repeated calls do not
			// stack effects.
			EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_pop", m_EffReCharge, 0, "BG_FirstEffect");
		}
		// A counter value of 1 shows the claim button with its effect. A value of 2 marks every
		// reward as claimed. Any other value, or a closed window, shows the other button with no
		// marks.
		int tZhuanJiaOnceLingQu = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ZhuanJiaOnceLingQu);
		bool tFlag = IsOpenActivityReCharge();
		if (tFlag)
		{
			if (tZhuanJiaOnceLingQu == 1)
			{
				m_LingQuBtn.SetActive(true);
				if (m_EffLingQu.transform.childCount == 0)
				{
					EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_pop", m_EffLingQu, 0, "BG_FirstEffect");
				}
				m_NoLingQuBtn.SetActive(false);
				YiSetLingQu(false);
			}
			else if (tZhuanJiaOnceLingQu == 2)
			{
				m_LingQuBtn.SetActive(false);
				m_NoLingQuBtn.SetActive(true);
				YiSetLingQu(true);
			}
			else
			{
				m_LingQuBtn.SetActive(false);
				m_NoLingQuBtn.SetActive(true);
				YiSetLingQu(false);
			}
		}
		else
		{
			m_LingQuBtn.SetActive(false);
			m_NoLingQuBtn.SetActive(true);
			YiSetLingQu(false);
		}
	}

	#region Button&Input
	public void LingQuOnClick()
	{
		// The claim request is activity 1, with ReqType left at its default.
		CG_TimeLimitActivity_Ask tMsg = new CG_TimeLimitActivity_Ask();
		tMsg.TimeLimitActivityId = 1;
		NetworkSystem.Instance.SendMessage(tMsg);
	}

	public void OnRechargeBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		
		// If UI 309 is not open yet, it is shown, and its callback clears all cached UI when the
		// activity has ended or adds cache entry 1 otherwise. If it is already open,
		// Event_OpenRechargeUI fires instead.
		if (UIManager.GetUIByUIInfo(309) == null)
		{
			UIManager.ShowUI(309, (bool bSync, object[] vParam) =>
             {
                 if (m_isTimeOut)
                 {
					 UIManager.ClearAllCacheUI();
                 }
                 else
                 {
                    UIManager.AddCacheUIInfo(1);
                 }
             });
			return;
		}

		CEventManager.Instance.FireEvent<GameObject>(EEventType.Event_OpenRechargeUI, null);
	}

	private List<FB_SYHXianYuShengHuiAward> GetAwardList()
	{
		// Copies the provider's ListData into a new list, so callers can change the result without
		// altering the provider's list.
		List<FB_SYHXianYuShengHuiAward> tResults = new List<FB_SYHXianYuShengHuiAward>();
		List<FB_SYHXianYuShengHuiAward> tList = FB_SYHXianYuShengHuiAwardProvider.Instance.ListData;
		for (int i = 0; i < tList.Count; i++)
		{
			FB_SYHXianYuShengHuiAward tAward = tList[i];
			tResults.Add(tAward);
		}
		return tResults;
	}
	#endregion

	private int nTime1 = -1;
}
