/*
 * Builds the tag list of an activity panel from the FB_AllActivity table each time OnEnable runs.
 * Row 1 gets a tag while within nine days of the server opening date. Row 2 gets a tag while the
 * collect activity has not ended, with a red point when some collect entry can be claimed.
 * Clicking a tag closes this panel and opens the UI configured for that row. The tag count kept in
 * nAll decides whether the panel shows and where SetPos places the last tag when Event_FuLiPos
 * arrives.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityPanel : ComponentBase
{
    private GameObject TagList;
    private GameObject Panel;
    private GameObject m_LastTag;
    private GameObject m_Tag;
    /// <summary>
    /// The number of tags added minus one: -1 means none and 0 means one.
    /// </summary>
    private int nAll = -1;

    private enum ETagType
    {
        Type_KaiFuPaiHang = 1,                  //开服排行
        Type_CollectActivity = 2,               //集字活动
    }

    public override void Awake()
    {
        InitAttr();
        OnEnable();
    }

    private void InitAttr()
    {
        TagList = transform.Find("PanelAll/TagList").gameObject;
        Panel = transform.Find("PanelAll").gameObject;
        m_LastTag = transform.Find("PanelAll/Panel/4").gameObject;
        m_Tag = transform.Find("PanelAll/3").gameObject;
    }

    public override void OnEnable()
    {
        // Recounted from -1 on every OnEnable call.
        nAll = -1;
        CEventManager.Instance.RegisterEvent<Vector3>(EEventType.Event_FuLiPos, SetPos);

        int nnn = 0;
        for (int i = 0; i < FB_AllActivityProvider.Instance.ListData.Count; i++)
        {
            var item = FB_AllActivityProvider.Instance.ListData[i];
            nnn++;
            if (item.Id == (int)ETagType.Type_CollectActivity && IsOpenCollect())
            {
                nAll++;
                GameObject go = NGUITools.AddChild(TagList, m_Tag, false);
                UIEventListener.Get(go).onClick = OnClickTag;
                go.SetActive(true);
                if (IsKaiFuJiZi())
                {
                    go.transform.Find("RedPoint").gameObject.SetActive(true);
                }
                else
                {
                    go.transform.Find("RedPoint").gameObject.SetActive(false);
                }
                go.transform.Find("Label").GetComponent<UILabel>().text = item.Name;
                // The activity Id is stored as the tag's name for OnClickTag to parse.
                go.name = item.Id.ToString();
            }
            if (item.Id == 1)//开服活动   9天活动
            {
                // Both dates drop the time of day, so the difference is whole days. On the ninth
                // day after the opening date TotalDays is 0 and the tag still shows; from the
                // tenth day it is negative and the row is skipped.
                DateTime ServerOpenTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month,GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
                ServerOpenTime = ServerOpenTime.AddDays(9);
                DateTime CurrentTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                TimeSpan TimeS = ServerOpenTime - CurrentTime;
                //开服活动
                if ((int)TimeS.TotalDays < 0)
                {
                    continue;
                }
                nAll++;
                GameObject go = NGUITools.AddChild(TagList, m_Tag, false);
                UIEventListener.Get(go).onClick = OnClickTag;
                go.SetActive(true);
                go.transform.Find("Label").GetComponent<UILabel>().text = item.Name;
                go.name = item.Id.ToString();

            }
        }

        // No tag was added, so the whole panel is hidden.
        if (nAll <= -1)
        {
            Panel.SetActive(false);
            return;
        }
        else
        {
            Panel.SetActive(true);
        }
    }

    /// <summary>
    /// 当前时间是否在集字前瞻时间
    /// </summary>
    public bool IsOpenCollect()
    {
        long time = GameManager.gameManager.PlayerDataPool.CollectActivityEnd;
        if (time > 0)
        {
            // CollectActivityEnd is read as DateTime ticks, and the server time in milliseconds is
            // scaled by TicksPerMillisecond into the same unit. An end value of 0 or less means
            // not open, and the end instant itself still counts as open.
            DateTime dt = new DateTime(time);
            DateTime now = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
            if (now <= dt)
            {
                return true;
            }
        }
        return false;
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<Vector3>(EEventType.Event_FuLiPos, SetPos);
    }

    private void SetPos(Vector3 Pos)
    {
        Vector3 vec = new Vector3(0, 0, 0);
        vec.x += Pos.x;
        vec.y += Pos.y;
        vec.z += Pos.z;
        this.Panel.transform.localPosition = vec;
        // Each tag moves the last tag 50 units down, so with nAll 1 it sits at y = -89.
        m_LastTag.transform.localPosition = new Vector3(75, (-39 - 50 * nAll));
    }

    public void OnClickTag(GameObject go)
    {
        // Parses the activity Id stored in the tag's name and opens that row's UIID after closing
        // this panel.
        FB_AllActivity fb_data_t = FB_AllActivityProvider.Instance.GetDataById(int.Parse(go.name));
        UIManager.CloseUI(UIInfo.ActivityPanel);
        UIManager.ShowUI(fb_data_t.UIID);
    }

    public void OnCickClose()
    {
        UIManager.CloseUI(UIInfo.ActivityPanel);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }
    /// <summary>
    /// 签到活动红点
    /// </summary>
    /// <returns></returns>
    public bool IsSignRed()
    {
        // The mission value divided by 100 is compared with the monthly refresh value from
        // TimeCheckHelp; when they are equal, no red point is shown.
        int nowTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_DorveraDao) / 100;
        if (nowTime == TimeCheckHelp.CheckRefreshTime(nowTime, ERefreshType.RRT_Month))
        {

            return false;
        }
        return true;

    }
    /// <summary>
    /// 开服集字红点
    /// </summary>
    /// <returns></returns>
    public bool IsKaiFuJiZi()
    {
        if (IsOpenCollect())
        {
            var list = FB_CollectActivityProvider.Instance.ListData;
            List<FB_CollectActivity> tempList = new List<FB_CollectActivity>();
            for (int i = 0; i < list.Count; i++)
            {
                tempList.Add(list[i]);
            }

            bool canGet = true;
            if (tempList.Count > 0)
            {
                for (int i = 0; i < tempList.Count; i++)
                {
                    canGet = true;
                    // An entry is claimable when every show item with an id other than -1 is held
                    // in at least the listed number. The first claimable entry returns true, and
                    // an entry whose ids are all -1 counts as claimable. An empty table or a
                    // closed activity gives false.
                    for (int j = 0; j < tempList[i].ShowItemIDListLength; j++)
                    {
                        //itemId不为空，数量小于激活所需
                        if (tempList[i].GetShowItemIDList(j) != -1 &&
                            GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tempList[i].GetShowItemIDList(j)) < tempList[i].GetShowItemNumList(j))
                        {
                            canGet = false;
                            break;
                        }
                    }
                    if (canGet)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

}
