/*
 * Shows the guild refining points ranking. Init copies and sorts the given guild totals, fills up
 * to ten fixed grid rows, reports the player's own guild rank and score, and starts a countdown to
 * today's activity end time. The countdown is stored as an absolute Time.time deadline in
 * m_fResidueTime. Update, driven by the timer created in Awake, redraws it through FormatTime
 * until the deadline passes or isEnd is set, and after that it shows the end text through TimeOut.
 * Init rereads the inspector references itself, so it does not depend on Awake having bound them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;
using GameUI = Games.UI;
using Shark;

/// <summary>
/// 公会冶炼积分排行面板
/// </summary>
class GuildGasRefiningRankPanel : ComponentBase
{
    UICustomWrapContent m_grid;
    UILabel m_rank;
    UILabel m_score;
    UILabel m_TimeLimit;
    GameObject m_noRank;

    /// <summary>
    /// This is an absolute deadline on the Time.time clock, not a duration: Init adds the current
    /// Time.time to the seconds left.
    /// </summary>
    double m_fResidueTime = 0;//参与剩余时间
    bool isEnd = false;

    public override void Awake()
    {
        InitInspecter();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void Update()
    {
        //剩余时间
        if (Time.time < m_fResidueTime && !isEnd)
        {
            FormatTime();
        }
        else
        {
            TimeOut();
        }
    }

    void InitInspecter()
    {
        AttributeList attList = GetAttrList();
        m_grid = attList.m_lstGameObj[0].GetComponent<UICustomWrapContent>();
        m_noRank = attList.m_lstGameObj[1];
        m_rank = attList.m_lstLabel[0];
        m_score = attList.m_lstLabel[1];
        m_TimeLimit = attList.m_lstLabel[2];
    }

    public void Init(List<Shark.GuildTotalPointData> vList)
    {
        InitInspecter();

        List<Shark.GuildTotalPointData> vRankList = new List<Shark.GuildTotalPointData>();
        vRankList.AddRange(vList);
        // Sorts by TotalPoint, highest first, and breaks ties by the smaller RefchTime first. For
        // example, two guilds on 500 points are ordered by RefchTime. The sort works on a copy, so
        // the caller's list keeps its order.
        vRankList.Sort((a, b) => { return (a.TotalPoint > b.TotalPoint) ? -1 : ((a.TotalPoint == b.TotalPoint) && a.RefchTime < b.RefchTime ? -1 : 1); });

        m_noRank.SetActive(vRankList.Count == 0);

        int vCount = 0;
        // Only the top ten get rows. The grid must already hold at least ten children, because
        // GetChild throws for a missing index.
        if (vRankList.Count > 10)
            vCount = 10;
        else
            vCount = vRankList.Count;

        GameObject go = null;
        for (int i = 0; i < vCount; i++)
        {
            if (m_grid.transform.GetChild(i).gameObject)
            {
                go = m_grid.transform.GetChild(i).gameObject;
                this.CheckAndAddComp<GuildGasRefiningRankItem>(go, true, null).InitItem(vRankList[i], i);
            }
            m_grid.transform.GetChild(i).gameObject.SetActive(true);
        }
        // Rows past the shown count are hidden, so a list of 3 leaves rows 3 to 9 inactive.
        for (int i = vCount; i < 10; i++)
        {
            m_grid.transform.GetChild(i).gameObject.SetActive(false);
        }

        bool bSelfInRank = false;
        // The search covers the whole sorted list, not just the top ten, and does not stop at the
        // first match. A guild ranked 11th or lower shows the dictionary text instead of a number,
        // but its score is still shown.
        for (int i = 0; i < vRankList.Count; i++)
        {
            if (vRankList[i].GuildId == GameManager.gameManager.PlayerDataPool.GuildId)
            {
                bSelfInRank = true;

                if (i < 10)
                {
                    m_rank.text = (i + 1).ToString();
                }
                else
                {
                    m_rank.text = StrDictionary.GetClientDictionaryString(60000034);
                }

                m_score.text = vRankList[i].TotalPoint.ToString();
            }
        }

        // If the list is empty or the player's guild is absent, the rank shows the dictionary text
        // and the score shows 0.
        if (vRankList.Count == 0 || !bSelfInRank)
        {
            m_rank.text = StrDictionary.GetClientDictionaryString(60000034);
            m_score.text = "0";
        }

        //活动倒计时
        DateTime cDateTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        // CurServerTime is in milliseconds and is turned into DateTime ticks. The first end-time
        // entry of activity row 31 is cut to its last four digits as hhmm, so a value ending in
        // 2130 gives an end of 21:30 on the current server day.
        int hhmm = FB_ActivityBaseProvider.Instance.GetDataById(31).GetEndTimeList(0) % 10000;
        DateTime midNight = new DateTime(cDateTime.Year, cDateTime.Month, cDateTime.Day, hhmm / 100, hhmm % 100, 0);
        // Once today's end time has passed, the end text is shown at once and no countdown starts.
        if (midNight.Ticks < cDateTime.Ticks)
        {
            TimeOut();
            return;
        }
        isEnd = false;
        m_fResidueTime = (midNight - cDateTime).TotalSeconds;
        m_fResidueTime += Time.time; //总时间内剩余时间
        FormatTime();
    }

    void TimeOut()
    {
        isEnd = true;
        m_TimeLimit.text = StrDictionary.GetClientDictionaryString(60000035);
    }

    //剩余时间显示格式
    public void FormatTime()
    {
        // Gets the seconds left and picks one of three formats by size. Over 24 hours shows whole
        // hours only, so 90000 s gives 25h.
        double fTimeLimit = m_fResidueTime - Time.time;
        if (fTimeLimit / 60 / 60 > 24) //24小时外显示
        {
            int val = (int)fTimeLimit / 60 / 60;  //h;
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(val);
            sb.Append("h");
            string str = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_TimeLimit.text = str;
        }
        else if (fTimeLimit / 60 / 60 > 1) //1-24小时，以小时和分钟显示
        {
            // Between 1 and 24 hours, the time is split into hours and zero-padded minutes. For
            // example, 5400 s gives val 90, valh 1 and vath 30, which shows as 1h30m.
            int val = (int)fTimeLimit / 60;
            int valh = val / 60;  //h
            int vath = val % 60;  //m

            StringBuilder sb = MyStrBuilder.Get();
            if (valh > 0)
            {
                sb.Append(valh);
                sb.Append("h");
                if (vath < 10)
                    sb.Append("0");
                sb.Append(vath);
                sb.Append("m");
            }
            else
            {
                sb.Append(vath);
                sb.Append("m");
            }
            string str = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_TimeLimit.text = str;
        }
        else //1小时内，以分秒显示
        {
            // An hour or less shows mm:ss, so 125 s gives 02:05. A deadline reached exactly at
            // Init shows 00:00.
            int vTime = (int)fTimeLimit;
            int val1 = vTime / 60;
            int val2 = vTime % 60;

            StringBuilder sb = MyStrBuilder.Get();
            if (val1 < 10)
                sb.Append("0");
            sb.Append(val1);
            sb.Append(":");
            if (val2 < 10)
                sb.Append("0");
            sb.Append(val2);
            string str = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_TimeLimit.text = str;
        }
    }
}
