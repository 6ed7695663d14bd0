/*
 * Runs a second copy of a timed-activity panel, bound to ServerCfg.ExpAddStartTime2,
 * ExpAddEndTime2 and ActivityIdExpAdd2 and to base table row 43. Awake binds the UI from the
 * AttributeList, writes the description and date range, and chooses the icon; Update then drives
 * CountDown against the second end time. The shared button plays a sound and, when activity 41
 * passes ActivityUtils.ActivityLimit, opens the GetActivity UI and fires an activity-jump event
 * for 41.
 */
using Shark;
using System;
using System.Collections.Generic;
using System.Text;
using Common.Utils;
using Common.ServerConfig;
using Common.Base;
using Common.State;
using Google.Protobuf.Collections;
using UnityEngine;

/// <summary>
/// 第二份仙缘盛会逻辑脚本
/// </summary>
public class ExpAddActLogicCopy : ComponentBase
{
   
    #region Inspector

    private UILabel m_TimeLable;//时间 
    private UILabel m_DayInfo;
    private UILabel m_Dic;
    private UISprite m_Icon;//活动图片

    /// <summary>
    /// The prefab's AttributeList must list the countdown, date-range and description labels at 0,
    /// 1 and 2, the icon sprite at 0 and the exchange button at 0; missing entries throw on
    /// indexing.
    /// </summary>
    private void InitInspector()
    {
        AttributeList list = GetAttrList();

        List<UILabel> labels = list.m_lstLabel;
        m_TimeLable = labels[0];
        m_DayInfo = labels[1];
        m_Dic = labels[2];

        m_Icon = list.m_lstSprite[0];

       

        List<UIButton> Buttons = list.m_lstUIButton;     
        Buttons[0].onClick.Add(new EventDelegate(OnClickEchange));


    }

    #endregion

    #region Common Method

    /// <summary>
    /// Returns true when bit Index of the E_MID_SYHEXPADD2TIP mission value is 0. With value 6
    /// (binary 110), Index 0 gives true and Index 1 or 2 gives false; shift counts of 32 or more
    /// wrap, since C# uses only the low five bits.
    /// </summary>
    public bool GetTreasureRecord(int Index)
    {
        //今日充值档位购买
        int nBuyINFO = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.E_MID_SYHEXPADD2TIP);

        if ((nBuyINFO & (1 << Index)) == 0)
        {
            return true;//没有购买过
        }

        return false;
    }

    public override void Update()
    {
        CountDown();

    }

    #endregion

  

    #region Life Method


    /// <summary>
    /// The setup order is required: the label and sprite fields must be bound by InitInspector
    /// before InitInfo and InitIcon use them, and the update timer is created after OnEnable has
    /// been called.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        InitInfo();
        InitIcon();

        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    /// <summary>
    /// Holds the Seconds value last written; -1 cannot match a real value, so the first tick always
    /// writes the label.
    /// </summary>
    private int nTime1 = -1;
    public void CountDown()
    {
        DateTime endTime = GameManager.gameManager.ServerCfg.ExpAddEndTime2;

    
        // CurServerTime is treated as milliseconds since 1 Jan 0001: multiplying by
        // TicksPerMillisecond (10,000) converts it to the 100-ns ticks the DateTime(long)
        // constructor expects.
        var curSeverTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        if (curSeverTime < endTime)  //有效期
        {
            TimeSpan span = endTime - curSeverTime;

            //防止消耗

            if (nTime1 != span.Seconds)//每秒
            {
                // Rendering happens only when the seconds component changes; the displayed text
                // omits seconds, so several consecutive renders can produce the same string.
                nTime1 = span.Seconds;
                // Example: 1 d 6 h 40 m left gives days and hours, 0 d 2 h 5 m gives hours and
                // minutes, and 0 d 0 h 12 m gives minutes alone; below one minute it shows 0
                // minutes.
                StringBuilder sb = MyStrBuilder.Get();
                //具体哪天到
                if (span.Days != 0)
                {
                    sb.Append(span.Days);
                    sb.Append(Utils.Day);
                    sb.Append(span.Hours);
                    sb.Append(Utils.Hour);
                }
                //具体多少小时后开启
                else if (span.Hours != 0)
                {
                    sb.Append(span.Hours);
                    sb.Append(Utils.Hour);
                    sb.Append(span.Minutes);
                    sb.Append(Utils.Minute);
                }
                else
                {
                    sb.Append(span.Minutes);
                    sb.Append(Utils.Minute);
                }
                string lStr = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_TimeLable.text = lStr;
            }
        }
        else
        {
            // After ExpAddEndTime2 has passed, the label is set to dictionary string 1671001 on
            // each call.
            m_TimeLable.text = StrDictionary.GetClientDictionaryString(1671001);
        }

    }

    /// <summary>
    /// 活动开启后更换图片
    /// </summary>
    public void InitIcon()
    {
        // The icon is hidden when the festival row for ActivityIdExpAdd2 is missing or its
        // ActivityIcon is null; a non-null name is shown, and the UI effect is added only if that
        // name is non-empty and not "Nil".
        ServerConfig _ServerConfig = GameManager.gameManager.ServerCfg;
        int ActivityId = _ServerConfig.ActivityIdExpAdd2;
        FB_SYHFestivalDic dic = FB_SYHFestivalDicProvider.Instance.GetDataById(ActivityId);
        if (dic == null)
        {
            m_Icon.gameObject.SetActive(false);

            return;
        }
        //设置对应的活动图标
        if (dic.ActivityIcon != null)
        {
            m_Icon.spriteName = dic.ActivityIcon;
            m_Icon.gameObject.SetActive(true);
            if (!string.IsNullOrEmpty(dic.ActivityIcon) && !dic.ActivityIcon.Equals("Nil"))
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_JCHD_01", m_Icon.gameObject, 0, "ActivityIconEffect");
            }
        }
        else
        {
            m_Icon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 功能购买是否开启
    /// </summary>
    /// <returns></returns>
    private bool CheckFunctionOpen()
    {
        // Reads the ACTIVITY_CHIEFTAIN flag from the player's function-open bits; on false, the
        // function row's locked tip is shown if that row exists.
        bool isCheck = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen,
            (int)EFunctionOpenMask.ACTIVITY_CHIEFTAIN);

        if (!isCheck)
        {
            FB_FunctionBase functionBase = FB_FunctionBaseProvider.Instance.GetDataById((int)EFunctionOpenMask.ACTIVITY_CHIEFTAIN);
            if (functionBase != null)
            {
                MessageTipManager.ShowTips(functionBase.LockedTipsID);
            }
        }

        return isCheck;
    }

    public void OnClickEchange()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        //传送活动=>成就目标
        FB_ActivityBase ActDetail = FB_ActivityBaseProvider.Instance.GetDataById(41);
        // The GetActivity UI opens only for an existing activity row 41 that passes ActivityLimit;
        // the jump event is raised inside the ShowUI callback.
        if (ActDetail != null && ActivityUtils.ActivityLimit(ActDetail, true))
        {
            UIManager.ShowUI(UIInfo.GetActivity, (bSync, vParam) =>
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ActivityJump, (int)41, null);
            });
        }

      
    }

    public void SetLingQu()
    {
       
    }
    public void InitInfo()
    {
        FB_SYHXianYuShengHuiBase Actbase = FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(43);
       
        // A missing row 43 returns early, leaving the description and date labels at their prefab
        // text.
        if (Actbase == null)
        {
            return;
        }
        //活动描述
        m_Dic.text = StrDictionary.GetClientDictionaryString(Actbase.DicId);

        // The end date shown is ExpAddEndTime2 minus one day, e.g. an end at midnight on day 15
        // displays as day 14; the four format arguments of string 170041 are start month, start
        // day, end month and end day.
        DateTime endTime = GameManager.gameManager.ServerCfg.ExpAddEndTime2.AddDays(-1);
        DateTime Starttime = GameManager.gameManager.ServerCfg.ExpAddStartTime2;
        m_DayInfo.text = StrDictionary.GetClientDictionaryString(170041, Starttime.Month, Starttime.Day, endTime.Month, endTime.Day);

    }



    /// <summary>
    /// 直接解析表的数组（必须有值）
    /// </summary>
    /// <returns></returns>
    private List<FB_SYHXianYuShengHuiAward> GetAwardList()
    {
        // Returns a new list holding every award row in table order; changing this list does not
        // change the provider's ListData, and an empty table yields an empty list.
        List<FB_SYHXianYuShengHuiAward> Result = new List<FB_SYHXianYuShengHuiAward>();

        List<FB_SYHXianYuShengHuiAward> Cfglist = FB_SYHXianYuShengHuiAwardProvider.Instance.ListData;

        for (int i = 0; i<Cfglist.Count;i++)
        {
            FB_SYHXianYuShengHuiAward Cfg02 = Cfglist[i];
            Result.Add(Cfg02);
        }


        return Result;
    }
    #endregion
}
