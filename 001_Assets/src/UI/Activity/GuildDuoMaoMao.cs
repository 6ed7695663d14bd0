/*
 * Shows a guild event panel with fixed captions, two per-player daily counters, scene counts,
 * guild points and two countdowns. Awake binds seventeen labels by position, calls OnEnable and
 * starts an update timer. OnEnable writes the captions, registers Event_UpdateDuoMaoMaoInfo and
 * calls UpdateInfo, which redraws the counts; OnDisable removes that handler. Update turns the low
 * and high times in PlayerDataPool into MM:SS countdowns and redraws a label only when its seconds
 * component changes.
 */
using Games.Network;
using Shark;
using System.Text;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildDuoMaoMao : ComponentBase
{
    public UILabel TitleLabel;

    public UILabel HighLabel;
    public UILabel LowLabel;

    public UILabel HighNum;
    public UILabel LowNum;

    public UILabel Label_1;

    public UILabel SceneHighLabel;
    public UILabel SceneLowLabel;

    public UILabel SceneHighNum;
    public UILabel SceneLowNum;

    public UILabel DicStr;

    public UILabel GuildPointLabel;
    public UILabel GuildPointNum;

    public UILabel HighTimeLabel;
    public UILabel HighTimeNum;

    public UILabel LowTimeNum;
    public UILabel LowTimeLabel;

    bool bEnd;


    public override void Awake()
    {
        // The order of labels in the attribute list must match these assignments, index 0 through
        // 16.
        List<UILabel> temp = GetAttrList().m_lstLabel;
        TitleLabel = temp[0];
        HighLabel = temp[1];
        LowLabel = temp[2];
        HighNum = temp[3];
        LowNum = temp[4];
        Label_1 = temp[5];
        SceneHighLabel = temp[6];
        SceneLowLabel = temp[7];
        SceneHighNum = temp[8];
        SceneLowNum = temp[9];
        DicStr = temp[10];
        GuildPointLabel = temp[11];
        GuildPointNum = temp[12];
        HighTimeLabel = temp[13];
        HighTimeNum = temp[14];
        LowTimeNum = temp[15];
        LowTimeLabel = temp[16];
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void OnEnable()
    {
        DicStr.text = StrDictionary.GetClientDictionaryString(2357);
        TitleLabel.text = StrDictionary.GetClientDictionaryString(2358);
        HighLabel.text = StrDictionary.GetClientDictionaryString(2351);
        LowLabel.text = StrDictionary.GetClientDictionaryString(2352);
        Label_1.text = StrDictionary.GetClientDictionaryString(2353);
        SceneHighLabel.text = StrDictionary.GetClientDictionaryString(2354);
        SceneLowLabel.text = StrDictionary.GetClientDictionaryString(2355);
        GuildPointLabel.text = StrDictionary.GetClientDictionaryString(2356);
        HighTimeLabel.text = StrDictionary.GetClientDictionaryString(2363);
        LowTimeLabel.text = StrDictionary.GetClientDictionaryString(2364);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateDuoMaoMaoInfo, UpdateInfo);
        UpdateInfo();
    }


    /// <summary>
    /// Skips the refresh while IsInited is false, so calls arriving before setup do nothing.
    /// </summary>
    public void OnShow()
    {
        if(IsInited)
            UpdateInfo();
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateDuoMaoMaoInfo, UpdateInfo);
    }

    public override void Update()
    {
        // A zero time for either countdown stops both from updating, leaving the labels as last
        // drawn.
        if (GameManager.gameManager.PlayerDataPool.GuildDuoMaoMaoLowTime == 0 || GameManager.gameManager.PlayerDataPool.GuildDuoMaoMaoHighTime == 0)
            return;

        // The stored time is in milliseconds, multiplied by 10000 to get ticks; the added
        // 1,200,000,000 ticks place the target 120 seconds after that time.
        DateTime target = new DateTime(GameManager.gameManager.PlayerDataPool.GuildDuoMaoMaoLowTime * 10000L + 1200000000L);
        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        TimeSpan subTime = target - now;
        // Once the target has passed, the label is pinned to 00:00 and the last second is reset to
        // -1, so a later target is drawn at once.
        if (subTime.Ticks < 0)
        {
            bEnd = true;
            LowTimeNum.text = "00:00";
            m_lastLowSecond = -1;
        }
        else
        {
            
            bEnd = false;

            if (m_lastLowSecond != subTime.Seconds)
            {
                StringBuilder stringBuilder = MyStrBuilder.Get();
                // Minutes and seconds are TimeSpan components, each zero-padded to two digits, so
                // 3 min 7 s gives 03:07.
                if (subTime.Minutes < 10)
                    stringBuilder.Append("0");
                stringBuilder.Append(subTime.Minutes.ToString());
                stringBuilder.Append(":");
                if (subTime.Seconds < 10)
                    stringBuilder.Append("0");
                stringBuilder.Append(subTime.Seconds.ToString());

                string temp = stringBuilder.ToString();
                MyStrBuilder.Recycle(stringBuilder);
                LowTimeNum.text = temp;
                m_lastLowSecond = subTime.Seconds;
            }

        }

        // The high countdown reuses now and follows the same rule, without touching bEnd.
        target = new DateTime(GameManager.gameManager.PlayerDataPool.GuildDuoMaoMaoHighTime * 10000L + 1200000000L);
        subTime = target - now;
        if (subTime.Ticks < 0)
        {
            HighTimeNum.text = "00:00";
            m_lastHighSecond = -1;
        }
        else if (m_lastHighSecond != subTime.Seconds)
        {
            StringBuilder stringBuilder = MyStrBuilder.Get();
            if (subTime.Minutes < 10)
                stringBuilder.Append("0");
            stringBuilder.Append(subTime.Minutes.ToString());
            stringBuilder.Append(":");
            if (subTime.Seconds < 10)
                stringBuilder.Append("0");
            stringBuilder.Append(subTime.Seconds.ToString());
            string temp = stringBuilder.ToString();
            MyStrBuilder.Recycle(stringBuilder);
            HighTimeNum.text = temp;
            m_lastHighSecond = subTime.Seconds;
        }
    }

    /// <summary>
    /// Last seconds components drawn for each countdown; -1 means draw on the next tick.
    /// </summary>
    private int m_lastLowSecond = -1;
    private int m_lastHighSecond = -1;

    public void UpdateInfo()
    {
        string temp = string.Empty;

        // Each scene count gets one NGUI color tag when nonzero and the other when zero.
        if (GameManager.gameManager.PlayerDataPool.DuoMaoMaoSceneHighNum != 0)
            temp = "[00C200]";
        else
            temp = "[ff0a0a]";

        SceneHighNum.text = temp + GameManager.gameManager.PlayerDataPool.DuoMaoMaoSceneHighNum.ToString();

        if (GameManager.gameManager.PlayerDataPool.DuoMaoMaoSceneLowNum != 0)
            temp = "[00C200]";
        else
            temp = "[ff0a0a]";

        SceneLowNum.text = temp + GameManager.gameManager.PlayerDataPool.DuoMaoMaoSceneLowNum.ToString();

        GuildPointNum.text = GameManager.gameManager.PlayerDataPool.GuildDuoMaoMaoPoint.ToString();

        // Group point rows 261 and 262 each name a mission data slot at LimitIndex + 685; a
        // missing row returns early, and a missing 261 also skips the low counter.
        FB_GroupPoint dataById = FB_GroupPointProvider.Instance.GetDataById(261);
        if (dataById == null)
            return;
        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        // Today's code packs the two-digit year, month and day as yyMMdd, with month and day
        // taking two digits each.
        int temp2 = now.Year % 100 * 10000 + now.Month * 100 + now.Day;

        // The slot packs a count above a date: value % 1000000 is the day it was last written and
        // value / 1000000 is that day's count. A count of 3 written today is stored as 3000000
        // plus today's code, and a stored date other than today shows 0.
        if (temp2 == GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(dataById.LimitIndex + 685)) % 1000000)
        {
            StringBuilder stringBuilder = MyStrBuilder.Get();
            // The color tag switches once the count reaches LimitNum; the high label shows
            // count/limit.
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(dataById.LimitIndex + 685)) / 1000000 >= dataById.LimitNum)
                stringBuilder.Append("[ff0a0a]");
            else
                stringBuilder.Append("[00C200]");

            stringBuilder.Append(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(dataById.LimitIndex + 685)) / 1000000);
            stringBuilder.Append("/");
            stringBuilder.Append(dataById.LimitNum);

            string temp3 = stringBuilder.ToString();
            MyStrBuilder.Recycle(stringBuilder);
            HighNum.text = temp3;
        }
        else
        {
            StringBuilder stringBuilder = MyStrBuilder.Get();
            stringBuilder.Append("[00C200]");
            stringBuilder.Append("0");
            stringBuilder.Append("/");
            stringBuilder.Append(dataById.LimitNum);
            string temp3 = stringBuilder.ToString();
            MyStrBuilder.Recycle(stringBuilder);
            HighNum.text = temp3;
        }

        FB_GroupPoint dataById1 = FB_GroupPointProvider.Instance.GetDataById(262);
        if (dataById1 == null)
            return;

        // Same date check as above, but the low label shows the count without the limit.
        if (temp2 == GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(dataById1.LimitIndex + 685)) % 1000000)
        {
            StringBuilder stringBuilder = MyStrBuilder.Get();
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(dataById1.LimitIndex + 685)) / 1000000 >= dataById1.LimitNum)
                stringBuilder.Append("[ff0a0a]");
            else
                stringBuilder.Append("[00C200]");
            stringBuilder.Append(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(dataById1.LimitIndex + 685)) / 1000000);
            string temp3 = stringBuilder.ToString();
            MyStrBuilder.Recycle(stringBuilder);
            LowNum.text = temp3;
        }
        else
        {
            LowNum.text = "[00C200]" + "0";
        }
    }
}
