/*
 * Shows the current season's rank rewards and a countdown to the season end. Init filters the
 * reward table to the season's rows, sorted by ID, only when the season id differs from the cached
 * one. It then binds each row to a grid child, reusing children and adding new ones from the
 * prefab. UpdateEndTime runs from Update and rewrites the label only when the seconds part of the
 * remaining time changes.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class ZhanJiaCSReward : ComponentBase
{
    private List<FB_ShenWangZhanJiaCsReward> m_RewardList;
        
    /// <summary>
    /// Starts at -1 so the first Init call builds the list.
    /// </summary>
    private int m_CurrSeasonId = -1;
        
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private GameObject m_ItemPrefab;
        
    private UILabel m_TimeLabel;
    private int m_lastSecond = -1;       // 上一次记录的秒数
        
    public override void Awake()
    {
        var attr = GetAttrList();
        m_ScrollView = attr.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid = attr.m_lstGameObj[1].GetComponent<UIGrid>();
        m_ItemPrefab = attr.m_lstGameObj[2];
        m_TimeLabel = attr.m_lstGameObj[3].GetComponent<UILabel>();
        Init();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }
        
    public override void OnEnable()
    {
        // When the season is unchanged, this skips the table scan and only rebinds the cached rows
        // to the grid.
        Init();
    }

    public override void Update()
    {
        UpdateEndTime();
    }

    private void Init()
    {
        if (GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId != m_CurrSeasonId)
        {
            m_RewardList = new List<FB_ShenWangZhanJiaCsReward>();
            m_CurrSeasonId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId;
            var list = FB_ShenWangZhanJiaCsRewardProvider.Instance.ListData;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].SeasonId == m_CurrSeasonId)
                {
                    m_RewardList.Add(list[i]);
                }
            }
            m_RewardList.Sort((left, right) => left.ID - right.ID);
        }
        if (m_RewardList != null && m_RewardList.Count > 0)
        {
            for (var i = 0; i < m_RewardList.Count; i++)
            {
                GameObject t_item = null;
                // Children already in the grid are reused in order; only the shortfall is created
                // from the prefab.
                if (i < m_Grid.transform.childCount)
                {
                    t_item = m_Grid.transform.GetChild(i).gameObject;
                }
                else
                {
                    t_item = NGUITools.AddChild(m_Grid.gameObject, m_ItemPrefab, false);
                }
                this.CheckAndAddComp<ZhanJiaCSRewardItem>(t_item).SetItem(m_RewardList[i]);
                t_item.SetActive(true);
            }
            // Children beyond the reward count stay in the grid but are hidden; for example, 8
            // children for 5 rewards hides indexes 5 to 7.
            if (m_Grid.transform.childCount > m_RewardList.Count)
            {
                for (var i = m_RewardList.Count; i < m_Grid.transform.childCount; i++)
                {
                    m_Grid.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
            m_Grid.Reposition();
            m_ScrollView.ResetPosition();
        }
    }

    private void UpdateEndTime()
    {
        var baseData = FB_ShenWangZhanJiaBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId);
        if (baseData == null)
        {
            return;
        }
        var endTime = baseData.EndTime;
        // EndTime packs a date as year*10000 + month*100 + day. Division and modulo split it
        // apart, and the season ends at 23:59:59 on that day.
        var endDate = new System.DateTime(endTime / 10000, endTime / 100 % 100, endTime % 100, 23, 59, 59);
        // Server time is taken as milliseconds from DateTime's zero point: a tick is 100 ns, so
        // one millisecond is 10000 ticks.
        var dateTime = new System.DateTime((long)ServerTimeHelper.CurServerTime * 10000);
        if (endDate > dateTime)
        {
            var difTime = endDate - dateTime;
            // Only the seconds component is compared, so the text is rebuilt at most once per
            // change of that value.
            if (m_lastSecond != difTime.Seconds)
            {
                var sb = MyStrBuilder.Get();
                // Shows the largest non-zero unit and the units below it, down to a limit. For
                // example, 1 day 2 h 3 min 4 s gives days, hours and minutes; 0 days 5 h 6 min
                // gives hours, minutes and seconds; 0 h 2 min gives minutes and seconds; under a
                // minute only seconds are shown.
                if (difTime.Days != 0)
                {
                    sb.Append(difTime.Days);
                    sb.Append(Utils.Day);
                    sb.Append(difTime.Hours);
                    sb.Append(Utils.Hour);
                    sb.Append(difTime.Minutes);
                    sb.Append(Utils.Minute);
                }
                else if (difTime.Hours != 0)
                {
                    sb.Append(difTime.Hours);
                    sb.Append(Utils.Hour);
                    sb.Append(difTime.Minutes);
                    sb.Append(Utils.Minute);
                    sb.Append(difTime.Seconds);
                    sb.Append(Utils.Second);
                }
                else if (difTime.Minutes != 0)
                {
                    sb.Append(difTime.Minutes);
                    sb.Append(Utils.Minute);
                    sb.Append(difTime.Seconds);
                    sb.Append(Utils.Second);
                }
                else
                {
                    sb.Append(difTime.Seconds);
                    sb.Append(Utils.Second);
                }
                var content = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_lastSecond = difTime.Seconds;
                m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1160021, content);
            }
        }
        else
        {
            // Once the end time has passed, the label gets a fixed string on every call, without
            // the seconds check.
            m_TimeLabel.text = StrDictionary.GetClientDictionaryString(30007025);
        }
    }
}
