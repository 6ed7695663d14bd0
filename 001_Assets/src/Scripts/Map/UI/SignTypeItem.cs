/*
 * Shows one operation-activity entry in a sign-in panel and decides whether its red point and
 * first-recharge effect are visible. InitItem stores the table row, sets the label and runs a
 * red-point check chosen by the row's GiftType. Each check reads mission data counters, gift
 * tables and server time, then toggles m_Warm through SetRedPointTrue or SetRedPointFalse. After
 * that, the Event_UpdateOperationActivityRedPoint event runs UpdateOperationActivityRedPoint,
 * which repeats the checks for the current TypeData. The Event_CloseFirstEffect event hides the
 * effect. Awake must run before InitItem because it caches the child objects from the
 * AttributeList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class SignTypeItem : ComponentBase
{
	/// <summary>
	/// Type_DailySign is pinned to -1, so the members after it number from 0: Type_SevenDay is 0,
	/// Type_LevelUp 1, Type_OnLine 2, and so on up to Type_FindGift 8. These are compared with
	/// GiftType from the table. No branch handles Type_Lottery, so that entry's red point is left
	/// as it was.
	/// </summary>
	private enum ESignType
	{
		Type_DailySign = -1,
		Type_SevenDay,
		Type_LevelUp,
		Type_OnLine,
		Type_Lottery,
		Type_FirstPuch,
        Type_Festival,
        Type_PayGift,
        Type_ConsumeGift,
        Type_FindGift,
	}

	private UILabel m_TypeName;
	private GameObject m_Select;
	/// <summary>
	/// Red-point object; it is only changed through SetRedPointTrue and SetRedPointFalse.
	/// </summary>
	private GameObject m_Warm;
    /// <summary>
    /// Effect on child slot 3. CheckAndAddComp is used here, while the other slots use
    /// GetComponent.
    /// </summary>
    private CommonEffect m_Effect;
    [HideInInspector]
	public int	   nSignType;

	/// <summary>
	/// Expects an AttributeList holding at least four objects, in this order: label, select mark,
	/// red point, effect host.
	/// </summary>
	public override void Awake()
	{
		AttributeList tAttr = transform.GetComponent<AttributeList>();
		
		m_TypeName = tAttr.m_lstGameObj[0].GetComponent<UILabel>();
		m_Select = tAttr.m_lstGameObj[1];
		m_Warm = tAttr.m_lstGameObj[2];
        m_Effect = CheckAndAddComp<CommonEffect>(tAttr.m_lstGameObj[3]);

        // Registers both event handlers once the references above are cached, so an event never
        // reaches an item without them.
        OnEnable();
	}

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseFirstEffect, CloseFirstEffect);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateOperationActivityRedPoint, UpdateOperationActivityRedPoint);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseFirstEffect, CloseFirstEffect);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateOperationActivityRedPoint, UpdateOperationActivityRedPoint);
    }

    /// <summary>
    /// Unregisters the handlers so the event manager no longer calls into a destroyed item.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }

    public FB_OperationActivityList TypeData
	{get;set;}

	/// <summary>
	/// Each GiftType branch is a separate if, but the values differ, so at most one branch runs.
	/// The OnLine and SevenDay branches may return early, which skips the branches below them.
	/// TypeData must be set here before UpdateOperationActivityRedPoint can run.
	/// </summary>
	public void InitItem(FB_OperationActivityList vData)
	{
		TypeData = vData;
		m_TypeName.text = TypeData.Name;
		nSignType = TypeData.GiftType;

		//如果是每日签到，看一下今天有没有签到
		if (TypeData.GiftType == (int)ESignType.Type_DailySign)
		{
            // Server time is treated as milliseconds, converted to ticks and read as a DateTime
            // counted from 0001-01-01, so only its Day is used below.
            DateTime serverDT = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
            // Keeps the last two decimal digits of the stored value, which are compared with
            // today's day of month. For example, 20315 % 100 = 15 matches day 15.
            int dailyRewardTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Daily_Reward_Time) % 100;
            // A positive daily-sign gift count always lights the point. Otherwise, if the
            // sign-time counter's last two digits are below 3 or the sign level is 0, the point is
            // off only when the reward day equals today. In every other case it is off.
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_DailySign_Gift_Count) > 0)
            {
                SetRedPointTrue();
            }
            else if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_DailySign_Time) % 100 < 3 || 0 == GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Daily_Sign_Level))
            {
                if (dailyRewardTime == serverDT.Day)
                {
                    SetRedPointFalse();
                }
                else
                {
                    SetRedPointTrue();
                }
            }
			else
			{
				SetRedPointFalse();
			}
            
		}
        //级数
		if (TypeData.GiftType == (int)ESignType.Type_LevelUp)
		{
			// Bit j of this mask marks gift j as taken. Here j is the gift's position within the
			// rows of this GiftType, in table order, not its table id.
			int mask = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Operation_Activity_Gift);
			List<FB_OperationActivityGift> vGift = new List<FB_OperationActivityGift>();
			List<FB_OperationActivityGift> vGiftGroup = FB_OperationActivityGiftProvider.Instance.ListData;
			for( int i = 0; i < vGiftGroup.Count; ++i )
			{
				FB_OperationActivityGift BonusData = vGiftGroup[i] ;
				if (TypeData.GiftType == BonusData.Type )
				{
					vGift.Add(BonusData);
				}
			}

			bool bHaveReward = false;
			for(int j = 0; j < vGift.Count; j++)
			{
				// Example: at level 30 with gift Params 10, 20, 40, mask 0b011 leaves only gift 2,
				// which needs level 40, so the point is off. Mask 0b001 leaves gift 1 (20 <= 30),
				// so it is on.
				if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= vGift[j].Param && !BitOperator.GetBitFlag(mask, j) )
				{
					bHaveReward = true;
					break;
				}
			}

			if (bHaveReward)
			{
				SetRedPointTrue();
			}
			else
			{
				SetRedPointFalse();
			}
		}
        //在线礼包
		if (TypeData.GiftType == (int)ESignType.Type_OnLine)
		{
            //在线时间
            FB_OperationActivityList OnlineActicity = FB_OperationActivityListProvider.Instance.GetDataById(4);
            int offlineTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Offline_Time);
            // Seconds since character creation minus stored offline seconds. CreateTime is divided
            // by TicksPerSecond, so it is in ticks.
            int onlineTime = (int)((ServerTimeHelper.CurServerTime / 1000) - GameManager.gameManager.PlayerDataPool.CreateTime / TimeSpan.TicksPerSecond - GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Offline_Time));
         
            //从create开始算的天数
            int spanDay = 0;
            // Table row 4 supplies RewardTime, the number of gift rows to check. These rows have
            // ids 200, 201, and so on.
            for (int i = 0; i < OnlineActicity.RewardTime; ++i)
            {
                FB_OperationActivityGift giftTime = FB_OperationActivityGiftProvider.Instance.GetDataById(200 + i);
                if (giftTime != null)
                {
                    if(0 != i)
                    {
                        // Adds the previous gift's Param, so gift i's threshold is the sum of
                        // Params 0..i. For example, Params 60, 120, 300 give thresholds 60, 180
                        // and 480 seconds.
                        spanDay += FB_OperationActivityGiftProvider.Instance.GetDataById(200 + i - 1).Param;
                    }

                    // The first reachable gift whose bit i is not set lights the point and
                    // returns. If none qualifies, the last existing row leaves it off. If
                    // RewardTime is 0, the point is left unchanged.
                    if (!BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Operation_Online_Reward_Count), i) && (giftTime.Param + spanDay <= onlineTime))
                    {
                        SetRedPointTrue();
                        return;
                    }
                    else
                    {
                        SetRedPointFalse();
                    }
                }
            }
		}
        //七日登陆
		if (TypeData.GiftType == (int)ESignType.Type_SevenDay)
		{
            int sevenDayTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_SevenDay_Reward_Time) % 100;
            int sevendayReward = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_SevenDayReward);
            // Bit length of the claimed-day mask. For example, 7 is "111", so the length is 3. A
            // mask of 0 gives "0", so the length is 1.
            int oneReward = Convert.ToString(sevendayReward, 2).Length;
            // On day 1 with bit 0 unset, the point lights and the method returns. Otherwise the
            // point lights when the day counter exceeds the bit length. For example, day 4 with
            // mask 7 (length 3) lights it, and day 3 does not.
            if(sevenDayTime == 1 && !BitOperator.GetBitFlag(sevendayReward, 0 ) )
            {
                SetRedPointTrue();
                return;
            }
		    else if(sevenDayTime > oneReward)
            {
                SetRedPointTrue();
            }
            else
            {
                SetRedPointFalse();
            }

		}
        //首充大礼包
        if (TypeData.GiftType == (int)ESignType.Type_FirstPuch)
        {
            int rechargeID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Operation_Activity_Recharge);
            int receiveID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Operation_Activity_Receive);
            // The point is on only when a recharge value is positive and nothing has been received
            // yet.
            if(rechargeID > 0 && receiveID == 0)
            {
                SetRedPointTrue();
            }
            else
            {
                SetRedPointFalse();
            }
            //是否为特效活动
            DateTime serverDT = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
            // Builds a six-digit yymmdd number: the two-digit year times 10000, plus month times
            // 100, plus day, so month 3, day 15 adds 315. This is compared with the stored value
            // below.
            int nCurDate = (serverDT.Year % 100 * 10000 + serverDT.Month * 100 + serverDT.Day) % 1000000;
            int nClientDate = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_FirstPuchData);
            // The effect plays on any day other than the stored one. CloseFirstEffect can hide it
            // on event.
            if (nCurDate != nClientDate)
            {
                m_Effect.EffectActive();
            }
            else
            {
                m_Effect.EffectInactive();
            }
        }
        //节日礼包
        if (TypeData.GiftType == (int)ESignType.Type_Festival)
        {
            //时间
            DateTime serverDT = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
            // Unlike the yymmdd value above, this uses the full year as yyyymmdd, so table
            // OpenTime and EndTime must use the same eight-digit form.
            int nTime = serverDT.Year * 10000 + serverDT.Month * 100 + serverDT.Day;
            bool bHasGift = false;
            List<FB_SYHFestivalActivityList> ListDataActivity = FB_SYHFestivalActivityListProvider.Instance.ListData;
            for (int i = 0; i < ListDataActivity.Count; ++i)
            {
                FB_SYHFestivalActivityList activityData = ListDataActivity[i];
                // Both ends are inclusive. Any festival row that covers today lights the point,
                // and an empty table leaves it off.
                if (activityData.OpenTime <= nTime && activityData.EndTime >= nTime)
                {
                    bHasGift = true;
                    break;
                }
                
            }
            if (bHasGift)
            {
                SetRedPointTrue();
            }
            else
            {
                SetRedPointFalse();
            }
        }
        //充值大礼包
        if (TypeData.GiftType == (int)ESignType.Type_PayGift)
        {
            List<FB_OperationActivityGift> vGift = GetCommonGiftList(TypeData.GiftType);
            int nRecharge = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Operation_Activity_PayMoney);
            bool bHasGift = false;
            for (int i = 0; i < vGift.Count; ++i)
            {
                // Gift i is ready when the paid amount reaches its Param and bit i of the PayGift
                // mask is unset. As with level gifts, i is the position within this type's rows.
                if (nRecharge >= vGift[i].Param && !BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Operation_Activity_PayGift), i))
                {
                    bHasGift = true;
                    break;
                }
            }

            if (bHasGift)
            {
                SetRedPointTrue();
            }
            else
            {
                SetRedPointFalse();
            }
        }
        //消费大礼包
        if (TypeData.GiftType == (int)ESignType.Type_ConsumeGift)//消费大礼包
        {
            List<FB_OperationActivityGift> vGift = GetCommonGiftList(TypeData.GiftType);
            int nRecharge = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Operation_Activity_ConsumeMoney);
            bool bHasGift = false;
            for (int i = 0; i < vGift.Count; ++i)
            {
                // Same test as PayGift, using the consume amount and the ConsumeGift mask.
                if (nRecharge >= vGift[i].Param && !BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Operation_Activity_ConsumeGift), i))
                {
                    bHasGift = true;
                    break;
                }
            }

            if (bHasGift)
            {
                SetRedPointTrue();
            }
            else
            {
                SetRedPointFalse();
            }
        }
        if (TypeData.GiftType == (int)ESignType.Type_FindGift)
        {
            //EMDI_Operation_Activity_FindGift 751 - 780 
            bool bFindGift = false;
            // Walks every mission data id from First through End, inclusive.
            for (int i = (int)EMissionDataId.EMDI_Operation_Activity_FindGift_First; i <= (int)EMissionDataId.EMDI_Operation_Activity_FindGift_End; ++i)
            {
                // Only the last three decimal digits count. For example, 2000 % 1000 = 0 is
                // ignored, while 2003 lights the point.
                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)i) % 1000 != 0)
                {
                    bFindGift = true;
                    break;
                }
            }

            if (bFindGift)
            {
                SetRedPointTrue();
            }
            else
            {
                SetRedPointFalse();
            }
        }
	}


	/// <summary>
	/// Runs on Event_UpdateOperationActivityRedPoint and reads TypeData, so InitItem must have run
	/// first. It has no daily-sign branch, so that entry keeps the point set by InitItem. Its other
	/// branches repeat InitItem's checks, but the level branch also applies NumLimit.
	/// </summary>
	public void UpdateOperationActivityRedPoint()
	{
		if (TypeData.GiftType == (int)ESignType.Type_LevelUp)
		{
			int mask = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Operation_Activity_Gift);
			List<FB_OperationActivityGift> vGift = new List<FB_OperationActivityGift>();
			List<FB_OperationActivityGift> vGiftGroup = FB_OperationActivityGiftProvider.Instance.ListData;
			for( int i = 0; i < vGiftGroup.Count; ++i )
			{
				FB_OperationActivityGift BonusData = vGiftGroup[i] ;
				if (TypeData.GiftType == BonusData.Type )
				{
					vGift.Add(BonusData);
				}
			}

			bool bHaveReward = false;
			for(int j = 0; j < vGift.Count; j++)
			{
				if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= vGift[j].Param && !BitOperator.GetBitFlag(mask, j) )
				{
                    // A NumLimit of -1 means no cap. Otherwise gift j counts only while the
                    // player's count from GetLvlGiftLimit(j) is below the limit.
                    if (vGift[j].NumLimit == -1 || GameManager.gameManager.PlayerDataPool.GetLvlGiftLimit(j) < vGift[j].NumLimit)
                    {
                        bHaveReward = true;
                        break;
                    }
				}
			}

			if (bHaveReward)
			{
				SetRedPointTrue();
			}
			else
			{
				SetRedPointFalse();
			}

		}
        else if (TypeData.GiftType == (int)ESignType.Type_OnLine)
        {
            //在线时间
            FB_OperationActivityList OnlineActicity = FB_OperationActivityListProvider.Instance.GetDataById(4);
            int offlineTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Offline_Time);
            int onlineTime = (int)((ServerTimeHelper.CurServerTime / 1000) - GameManager.gameManager.PlayerDataPool.CreateTime / TimeSpan.TicksPerSecond - GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Offline_Time));

            //从create开始算的天数
            int spanDay = 0;
            for (int i = 0; i < OnlineActicity.RewardTime; ++i)
            {
                FB_OperationActivityGift giftTime = FB_OperationActivityGiftProvider.Instance.GetDataById(200 + i);
                if (giftTime != null)
                {
                    if (0 != i)
                    {
                        spanDay += FB_OperationActivityGiftProvider.Instance.GetDataById(200 + i - 1).Param;
                    }

                    // Same cumulative-threshold test as in InitItem: the first reachable unclaimed
                    // gift returns with the point on.
                    if (!BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Operation_Online_Reward_Count), i) && (giftTime.Param + spanDay <= onlineTime))
                    {
                        SetRedPointTrue();
                        return;
                    }
                    else
                    {
                        SetRedPointFalse();
                    }
                }
            }
        }
        else if (TypeData.GiftType == (int)ESignType.Type_SevenDay)
        {
            int sevenDayTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_SevenDay_Reward_Time) % 100;
            int sevendayReward = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_SevenDayReward);
            int oneReward = Convert.ToString(sevendayReward, 2).Length;
            if (sevenDayTime == 1 && !BitOperator.GetBitFlag(sevendayReward, 0))
            {
                SetRedPointTrue();
                return;
            }
            else if (sevenDayTime > oneReward)
            {
                SetRedPointTrue();
            }
            else
            {
                SetRedPointFalse();
            }
        }
        else if (TypeData.GiftType == (int)ESignType.Type_FirstPuch)
        {
            int rechargeID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Operation_Activity_Recharge);
            int receiveID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Operation_Activity_Receive);
            if (rechargeID > 0 && receiveID == 0)
            {
                SetRedPointTrue();
            }
            else
            {
                SetRedPointFalse();
            }
            //是否为特效活动
            DateTime serverDT = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
            int nCurDate = (serverDT.Year % 100 * 10000 + serverDT.Month * 100 + serverDT.Day) % 1000000;
            int nClientDate = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_FirstPuchData);
            if (nCurDate != nClientDate)
            {
                m_Effect.EffectActive();
            }
            else
            {
                m_Effect.EffectInactive();
            }
        }
        else if (TypeData.GiftType == (int)ESignType.Type_Festival)
        {
            //时间
            DateTime serverDT = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
            int nTime = serverDT.Year * 10000 + serverDT.Month * 100 + serverDT.Day;
            bool bHasGift = false;
            List<FB_SYHFestivalActivityList> ListDataActivity = FB_SYHFestivalActivityListProvider.Instance.ListData;
            for (int i = 0; i < ListDataActivity.Count; ++i)
            {
                FB_SYHFestivalActivityList activityData = ListDataActivity[i];
                if (activityData.OpenTime <= nTime && activityData.EndTime >= nTime)
                {
                    bHasGift = true;
                    break;
                }

            }
            if (bHasGift)
            {
                SetRedPointTrue();
            }
            else
            {
                SetRedPointFalse();
            }
        }
        else if (TypeData.GiftType == (int)ESignType.Type_PayGift)
        {
            List<FB_OperationActivityGift> vGift = GetCommonGiftList(TypeData.GiftType);
            int nRecharge = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Operation_Activity_PayMoney);
            bool bHasGift = false;
            for (int i = 0; i < vGift.Count; ++i)
            {
                if (nRecharge >= vGift[i].Param && !BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Operation_Activity_PayGift), i))
                {
                    bHasGift = true;
                    break;
                }
            }

            if (bHasGift)
            {
                SetRedPointTrue();
            }
            else
            {
                SetRedPointFalse();
            }
        }
        //消费大礼包
        else if (TypeData.GiftType == (int)ESignType.Type_ConsumeGift)
        {
            List<FB_OperationActivityGift> vGift = GetCommonGiftList(TypeData.GiftType);
            int nRecharge = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Operation_Activity_ConsumeMoney);
            bool bHasGift = false;
            for (int i = 0; i < vGift.Count; ++i)
            {
                if (nRecharge >= vGift[i].Param && !BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Operation_Activity_ConsumeGift), i))
                {
                    bHasGift = true;
                    break;
                }
            }

            if (bHasGift)
            {
                SetRedPointTrue();
            }
            else
            {
                SetRedPointFalse();
            }
        }
        else if (TypeData.GiftType == (int)ESignType.Type_FindGift)
        {
            //EMDI_Operation_Activity_FindGift 751 - 780 
            bool bFindGift = false;
            for (int i = (int)EMissionDataId.EMDI_Operation_Activity_FindGift_First; i <= (int)EMissionDataId.EMDI_Operation_Activity_FindGift_End; ++i)
            {
                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)i) % 1000 != 0)
                {
                    bFindGift = true;
                    break;
                }
            }

            if (bFindGift)
            {
                SetRedPointTrue();
            }
            else
            {
                SetRedPointFalse();
            }
        }
    }



	/// <summary>
	/// SetActive is called only when the state changes, so repeated calls with the same value do
	/// nothing.
	/// </summary>
	public void SetRedPointTrue()
	{
		if (!m_Warm.activeSelf)
		{
			m_Warm.SetActive(true);
		}
	}

	public void SetRedPointFalse()
	{
		if (m_Warm.activeSelf)
		{
			m_Warm.SetActive(false);
		}
	}

    /// <summary>
    /// Returns a new list of the gift rows whose Type equals nGiftType, kept in table order so list
    /// positions line up with mask bits. It returns an empty list when no row matches.
    /// </summary>
    List<FB_OperationActivityGift> GetCommonGiftList(int nGiftType)
    {
        List<FB_OperationActivityGift> vGift = new List<FB_OperationActivityGift>();
        List<FB_OperationActivityGift> vGiftGroup = FB_OperationActivityGiftProvider.Instance.ListData;
        for (int i = 0; i < vGiftGroup.Count; ++i)
        {
            FB_OperationActivityGift BonusData = vGiftGroup[i];
            if (nGiftType == BonusData.Type)
            {
                vGift.Add(BonusData);
            }
        }
        return vGift;
    }


	/// <summary>
	/// Hides the select mark and sets the label colour. SetSelectTrue does the reverse, with
	/// another colour.
	/// </summary>
	public void SetSelectFalse()
	{
		m_Select.SetActive(false);

		//设为暗灰色
		m_TypeName.color = Utils.GetColorByString("43596B", false);
	}
	
	public void SetSelectTrue()
	{
		m_Select.SetActive(true);
		
		m_TypeName.color = Utils.GetColorByString("1C2832", false);
	}

    /// <summary>
    /// Handler for Event_CloseFirstEffect. It only hides the effect; InitItem or a red-point update
    /// can show it again.
    /// </summary>
    public void CloseFirstEffect()
    {
        m_Effect.EffectInactive();
    }

	public void ItemBtnOnClick()
	{
	}
}
