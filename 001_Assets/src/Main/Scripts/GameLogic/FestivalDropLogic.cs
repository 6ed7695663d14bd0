/*
 * Panel for a festival drop activity. Awake caches the widgets, fills the icon, description and
 * date range once through InitInfo, and Update calls CountDown to keep the remaining-time label
 * current. The icon and description sprites come from the festival dictionary row picked by
 * ServerCfg.ActivityIdDrop, and the description text comes from base row 7. The dates and
 * countdown are taken from FestivalDropStart and FestivalDropEnd. The single button opens the
 * festival shop, but only while the WS function is unlocked for the player.
 */
using Games.GlobeDefine;
using Games.Item;
using Games.Role;
using Proto;
using Shark;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class FestivalDropLogic : ComponentBase
{
    private UILabel m_DayInfo;
    private UILabel m_Dic;
    private UILabel m_TimeLable;
    private UISprite m_Icon;
    private UISprite m_DicInfo;
    /// <summary>
    /// Reads bit Index of the drop record mission value and returns true when that bit is clear.
    /// For example, Index 2 tests mask 4, so a stored 5 (binary 101) gives false and a stored 3
    /// gives true. Index is meaningful only from 0 to 31, because C# uses the low five bits of an
    /// int shift count.
    /// </summary>
    public bool GetTreasureRecord(int Index)
    {
        if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MissionDataEntryXYLDropRecord) & (1 << Index)) == 0)
        {
            return true;
        }
        return false;
    }
    public override void Update()
    {
        CountDown();
    }

    /// <summary>
    /// Lists are read by position: sprites 0 and 1 are the icon and the description image, and
    /// labels 0 to 2 are the date range, the description text and the countdown.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attrList = transform.GetComponent<AttributeList>();
        var transList = attrList.m_lstGameObj;
        var Spritelist = attrList.m_lstSprite;
        m_Icon = Spritelist[0];
        m_DicInfo = Spritelist[1];
        var labelList = attrList.m_lstLabel;
        m_DayInfo = labelList[0];
        m_Dic = labelList[1];
        m_TimeLable = labelList[2];
        var buttonList = attrList.m_lstUIButton;
        buttonList[0].onClick.Add(new EventDelegate(OnClickEchange));
    }

    public override void Awake()
    {
        // InitInspector must run before InitInfo, which writes to the widgets it caches.
        InitInspector();
        InitInfo();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    /// <summary>
    /// 倒计时和状态的改变
    /// </summary>
    public void CountDown()
    {
        System.DateTime endTime = GameManager.gameManager.ServerCfg.FestivalDropEnd;
        // The DateTime constructor takes ticks counted from 0001-01-01, so the server time in
        // milliseconds is scaled by TicksPerMillisecond before being compared with the configured
        // end.
        System.DateTime systemTime = new System.DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        if (systemTime < endTime)
        {
            TimeSpan timer = endTime - systemTime;
            // Rebuilds the label only when the seconds component differs from the last one drawn.
            // With 1 day 2 h 3 min 4 s left, the text joins 1, Day, 2, Hour, 3, Minute, 4, Second;
            // the day part is left out when Days is 0.
            if (nTime1 != timer.Seconds)
            {
                nTime1 = timer.Seconds;
                StringBuilder m_strBuilder = MyStrBuilder.Get();
                if (timer.Days != 0)
                {
                    m_strBuilder.Append(timer.Days);
                    m_strBuilder.Append(Utils.Day);
                }
                m_strBuilder.Append(timer.Hours);
                m_strBuilder.Append(Utils.Hour);
                m_strBuilder.Append(timer.Minutes);
                m_strBuilder.Append(Utils.Minute);
                m_strBuilder.Append(timer.Seconds);
                m_strBuilder.Append(Utils.Second);
                string tempStr = m_strBuilder.ToString();
                MyStrBuilder.Recycle(m_strBuilder);
                m_TimeLable.text = tempStr;
            }
        }
        else
        {
            // Once the end time is reached, a fixed dictionary string replaces the countdown.
            m_TimeLable.text = StrDictionary.GetClientDictionaryString(1671001);
        }
    }
    /// <summary>
    /// Seconds value last drawn; the seconds component is never -1, so the first CountDown always
    /// draws.
    /// </summary>
    private int nTime1 = -1;
    /// <summary>
    /// Returns the WS bit from the player's function-open flags; when it is off, this also shows
    /// that function's locked tip if its table row exists.
    /// </summary>
    private bool CheckFunctionOpen()
    {
        bool isOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FUNCTION_OPEN.WS);
        if (!isOpen)
        {
            FB_FunctionBase functionOpen = FB_FunctionBaseProvider.Instance.GetDataById((int)FUNCTION_OPEN.WS);
            if (functionOpen != null)
                MessageTipManager.ShowTips(functionOpen.LockedTipsID);
        }

        return isOpen;
    }

    public void OnClickEchange()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        if (!CheckFunctionOpen())
        {
            return;
        }
        UIManager.ShowUI(UIInfo.FestivalShopUI, WorldBossUILogic.OnItemBtnClick, 1);
    }
    public void SetLingQu()
    {

    }
    /// <summary>
    /// 初始化面板信息
    /// </summary>
    public void InitInfo()
    {
        // A missing dictionary row hides both sprites, while a null icon or description name hides
        // only that sprite. The icon effect is added only for a name that is non-empty and not
        // "Nil", so an empty name still shows the sprite but without the effect.
        ServerConfig server = GameManager.gameManager.ServerCfg;
        var data = FB_SYHFestivalDicProvider.Instance.GetDataById(server.ActivityIdDrop);
        if (data == null)
        {
            m_Icon.gameObject.SetActive(false);
            m_DicInfo.gameObject.SetActive(false);
        }
        else
        {
            if (data.ActivityIcon != null)
            {
                m_Icon.spriteName = data.ActivityIcon;
                m_Icon.gameObject.SetActive(true);
                if (!string.IsNullOrEmpty(data.ActivityIcon) && !data.ActivityIcon.Equals("Nil"))
                {
                    EffectManager.Instance.CreateEffect($"WSUIeffect/WS_UI_JCHD_01", m_Icon.gameObject, 0, EffectLifeType.ActivityIconEffect.ToString());

                }
            }
            else
            {
                m_Icon.gameObject.SetActive(false);
            }
            if (data.ActivityDic != null)
            {
                m_DicInfo.spriteName = data.ActivityDic;
                m_DicInfo.gameObject.SetActive(true);
            }
            else
            {
                m_DicInfo.gameObject.SetActive(false);
            }
        }
        // Without base row 7, the description and date labels keep whatever text they already had.
        var tempData2 = FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(7);
        if (tempData2 == null)
        {
            return;
        }
        // The shown last day is one day before FestivalDropEnd, so an end on the 8th displays the
        // 7th.
        DateTime endTime = GameManager.gameManager.ServerCfg.FestivalDropEnd.AddDays(-1);

        DateTime startTime = GameManager.gameManager.ServerCfg.FestivalDropStart;
        m_Dic.text = StrDictionary.GetClientDictionaryString(tempData2.DicId);
        m_DayInfo.text = StrDictionary.GetClientDictionaryString(170041, startTime.Month, startTime.Day, endTime.Month, endTime.Day);
    }
    /// <summary>
    /// Returns a new list with the provider's rows in the same order, so adding to or removing from
    /// it leaves ListData unchanged.
    /// </summary>
    private List<FB_SYHXianYuShengHuiAward> GetAwardList()
    {
        List<FB_SYHXianYuShengHuiAward> data = new List<FB_SYHXianYuShengHuiAward>();
        List<FB_SYHXianYuShengHuiAward> baseData = FB_SYHXianYuShengHuiAwardProvider.Instance.ListData;
        for (int i = 0; i < baseData.Count; i++)
        {
            var iData = baseData[i];
            data.Add(iData);
        }
        return data;
    }
}
