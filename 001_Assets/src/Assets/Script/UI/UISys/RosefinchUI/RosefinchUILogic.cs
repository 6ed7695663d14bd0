/*
 * Drives the ZhuQue ranking panel. Awake starts a countdown to the activity's end time on the
 * current day, requests the rank list and registers two event handlers. The rank event delivers a
 * list whose last entry is the local player's own record. CheckMySelf removes that entry and shows
 * it in the header, and the remaining rows render through the wrap content, capped at ShowNum. The
 * team event fills a grid of TeamMemberItem rows. Buttons close the panel, path the player to the
 * activity NPC or show help.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item.Data;
using Games.Item;
using Games;
using System;
using Games.GlobeDefine;
using Games.LogicObj;

public class RosefinchUILogic : ComponentBase
{
    [HideInInspector]
    public UIScrollView m_RankScrollView;
    [HideInInspector]
    public UICustomWrapContent m_RankWarpContent;
    [HideInInspector]
    public GameObject m_RosefinchItemObj;//RosefinchItem预设体

    [HideInInspector]
    public UILabel m_MyRankNum;//排名
    [HideInInspector]
    public UILabel m_MyRankName;//昵称
    [HideInInspector]
    public UILabel m_MyRankTime;//耗时
    [HideInInspector]
    public UILabel m_OtherLabel;//其它

    private UIWrapContentHelper m_RankWrapContentHelp;
    /// <summary>
    /// Shares its reference with the list passed to UpdateZhuQueRankList, so the removal in
    /// CheckMySelf also shortens this list.
    /// </summary>
    private List<SMDRankUnit> m_RankList = new List<SMDRankUnit>();

    [HideInInspector]
    public UIScrollView m_TeamScrollView;
    [HideInInspector]
    public UIGrid m_TeamGrid;
    [HideInInspector]
    public GameObject m_TeamMemberObj;//TeamMemberItem预设体
    [HideInInspector]
    public GameObject m_Warn;

    private GameObject itemRoot01;

    [HideInInspector]
    public UILabel m_GuYun;
    [HideInInspector]
    public UILabel m_TimeLimit;
    private long m_FixedTime;
    private int m_TimerID;

    private string BangWai;
    private string ZhanWu;
    private string DuiWu;
    private string Shi;
    private string Fen;
    private string Miao;

    public override void Awake()
    {
        if(itemRoot01==null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        // m_FixedTime has to be computed before the timer starts, because each CountDown call
        // decrements it.
        GetRemainTime();
        m_TimerID= CreateAndAddTimer(0, 1, -1, false, CountDown);


        m_RankWrapContentHelp = UIWrapContentHelper.Create(m_RankWarpContent);
        m_RankWrapContentHelp.OnRenderEvent = OnRenderWrapContentRank;

        BangWai= StrDictionary.GetClientDictionaryString(2003006);
        ZhanWu = StrDictionary.GetClientDictionaryString(2003007);
        DuiWu = StrDictionary.GetClientDictionaryString(2003008);
        Shi = StrDictionary.GetClientDictionaryString(2003009);
        Fen = StrDictionary.GetClientDictionaryString(2003010);
        Miao = StrDictionary.GetClientDictionaryString(2003011);

        // Called last, after the wrap helper and the strings exist, because UpdateZhuQueRankList
        // and CheckMySelf use both.
        Start();
        OnEnable();
    }

    private void Start()
    {
        GameManager.gameManager.RankManager.GetRankList(FB_ClientConfigProvider.Instance.GetDataById(0).Param, 0);
    }


    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<SMDRankUnit>>(EEventType.Event_UpdateZhuQueRankList, UpdateZhuQueRankList);
        CEventManager.Instance.RegisterEvent<long, List<TeamMemberInfo>>(EEventType.Event_UpdateZhuQueTeamInfo, UpdateZhuQueTeamInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<SMDRankUnit>>(EEventType.Event_UpdateZhuQueRankList, UpdateZhuQueRankList);
        CEventManager.Instance.UnRegisterEvent<long, List<TeamMemberInfo>>(EEventType.Event_UpdateZhuQueTeamInfo, UpdateZhuQueTeamInfo);
    }

    //瀑布流
    private void OnRenderWrapContentRank(GameObject vObj, int nIndex)
    {
        // nIndex indexes m_RankList directly. Refresh never requests more rows than the trimmed
        // list holds, so the index stays in range.
        if (m_RankList != null && m_RankList.Count != 0)
        {
            RosefinchItem tRosefinchItem = CheckAndAddComp<RosefinchItem>(vObj);
         
            tRosefinchItem.InitItem(m_RankList[nIndex], nIndex);
        }
    }

    public void UpdateZhuQueRankList(List<SMDRankUnit> vList)
    {
        m_RankWrapContentHelp.ResetScroll();

        m_RankList = vList;

        FB_RankBase tFB_RankBase = FB_RankBaseProvider.Instance.GetDataById(17);
        

        if (vList == null || vList.Count == 0)
        {
            m_RankWrapContentHelp.Refresh(0);
            return;
        }

        // Must run before the counts below, because it removes the last entry, the player's own
        // record, from the list.
        CheckMySelf(vList);

        // The rendered row count is the smaller of the remaining entries and ShowNum. For example,
        // 21 received with ShowNum 20 leaves 20 after CheckMySelf and shows 20, while 11 received
        // shows 10.
        if (m_RankList.Count < tFB_RankBase.ShowNum)
        {
            m_RankWrapContentHelp.Refresh(vList.Count);
            return;
        }

        m_RankWrapContentHelp.Refresh(tFB_RankBase.ShowNum);
    }

    /// <summary>
    /// Guid -1 shows BangWai and ZhanWu placeholders. A Guid missing from the list sets only the
    /// rank label, and the other labels keep their earlier text. A found entry with IntParam1 above
    /// zero shows its one-based list position, and that search covers the whole list, not just the
    /// displayed rows.
    /// </summary>
    public void CheckMySelf(List<SMDRankUnit> vList)
    {
        var tMy = vList[vList.Count - 1];

        vList.RemoveAt(vList.Count - 1);

        if(tMy.Guid==-1)
        {
            m_MyRankNum.text = BangWai;
            m_MyRankName.text = ZhanWu;
            m_MyRankTime.text = ZhanWu;
            m_OtherLabel.text = ZhanWu;
            return;
        }

        int tIndex = 0;

        for (int i = 0; i < vList.Count; i++)
        {
            if(vList[i].Guid == tMy.Guid)
            {
                tIndex = i + 1;
            }
        }

        if(tIndex == 0)
        {
            m_MyRankNum.text = BangWai;
            return;
        }


        if(tMy.IntParam1>0)
        {
            m_MyRankNum.text = tIndex.ToString();
            m_MyRankName.text = tMy.StrParam1 + DuiWu;

            // Uses the same packed time format as RosefinchItem but with Shi and Fen. For example,
            // 907 gives 9, Shi, 07, Fen.
            int tTime = System.Math.Abs(tMy.IntParam2);
            var tSecond = tTime % 100;
            var tString = MyStrBuilder.Get();
            tString.Append(tTime / 100);
            tString.Append(Shi);
            if (tSecond < 10) tString.Append("0");
            tString.Append(tSecond);
            tString.Append(Fen);
            string tTimeString = tString.ToString();
            MyStrBuilder.Recycle(tString);
            m_MyRankTime.text = tTimeString;

            m_OtherLabel.text = tMy.IntParam1.ToString();
        }
        else
        {
            m_MyRankNum.text = BangWai;
            m_MyRankName.text = ZhanWu;
            m_MyRankTime.text = ZhanWu;
            m_OtherLabel.text = ZhanWu;
        }

    }

    public void UpdateZhuQueTeamInfo(long lLeaderGuid, List<TeamMemberInfo> vDataList)
    {
        // Hides the grid's existing children, then shows one child per member from GetChild with
        // the member prefab and itemRoot01.
        NGUITools.HideChildren(m_TeamGrid, itemRoot01);
        if (vDataList != null && vDataList.Count > 0)
        {
            for (int j = 0; j < vDataList.Count; j++)
            {
                GameObject tTeamMemberItemObj = NGUITools.GetChild(m_TeamGrid.gameObject, itemRoot01, m_TeamMemberObj);
                TeamMemberItem tTeamMemberItem = CheckAndAddComp<TeamMemberItem>(tTeamMemberItemObj);
                tTeamMemberItem.InitItem(vDataList[j], lLeaderGuid);
            }
            m_Warn.SetActive(false);
        }
        else
        {
            m_Warn.SetActive(true);
        }


        m_TeamGrid.RepositionNow = true;
        m_TeamScrollView.ResetPosition();

    }

    private void GetRemainTime()
    {
        long tNowT = ServerTimeHelper.CurServerTime;
        DateTime tZeroT = new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        DateTime tPresentT = tZeroT.AddMilliseconds(tNowT);

        FB_ActivityBase tFB_ActivityBase = FB_ActivityBaseProvider.Instance.GetDataById(10);
        if (tFB_ActivityBase == null)
            return;

        // Only the last four digits of the first end-time entry are used, as HHMM. For example,
        // 2130 becomes 21:30 on the current day, measured from server time in milliseconds since
        // DateTime's zero point.
        int tFixedT = tFB_ActivityBase.GetEndTimeList(0) % 10000;
        DateTime tFinalT = new DateTime(tPresentT.Year, tPresentT.Month, tPresentT.Day, tFixedT / 100, tFixedT % 100, 0);
        // A tick is 100 ns, so dividing by 10,000,000 gives whole seconds. A passed end time gives
        // a negative value and a missing activity row leaves 0. In either case the next CountDown
        // shows 0 and removes the timer.
        m_FixedTime = (tFinalT.Ticks - tPresentT.Ticks) / 10000000;
    }

    /// <summary>
    /// Each call counts as one second. Hours and minutes appear only when nonzero, and seconds
    /// always appear. For example, 3725 becomes 3724 and shows 1 Shi 2 Fen 4 Miao, while 3604 shows
    /// 1 Shi 4 Miao.
    /// </summary>
    private void CountDown(object o)
    {
        m_FixedTime--;
        if (m_FixedTime <= 0)
        {
            m_TimeLimit.text = "0"+ Miao;

            RemoveTimer(m_TimerID);
            return;
        }
        string tTimeStr = "";
        if (m_FixedTime / 60 / 60 > 0)
            tTimeStr += m_FixedTime / 60 / 60 + Shi;
        if ((m_FixedTime / 60) % 60 > 0)
            tTimeStr += (m_FixedTime / 60) % 60 + Fen;
        tTimeStr += m_FixedTime % 60 + Miao;
        m_TimeLimit.text = tTimeStr;

    }

    public void CloseUIBtnOnClick()
    {
        UIManager.CloseUI(147);
    }

    public void GoBtnOnClick()
    {
        // Client config row 2 holds the activity id, the same row ZhuQueBtnLogic reads. The path
        // targets that activity's NPC scene and position, and the NPC data id goes to BuildPath
        // for OnSelectNPC.
        int tVeleureActivityId = FB_ClientConfigProvider.Instance.GetDataById(2).Param;
        FB_ActivityBase tVeleureActivity = FB_ActivityBaseProvider.Instance.GetDataById(tVeleureActivityId);
        AutoSearchPoint tPoint = new AutoSearchPoint(tVeleureActivity.TargetNpcSceneID, tVeleureActivity.TargetNpcPosX, tVeleureActivity.TargetNpcPosZ);
        tPoint.ChangeSenceType = 2;
        GameManager.gameManager.AutoSearch.BuildPath(tPoint, true, true, 2f,OnSelectNPC, tVeleureActivity.TargetNpcDataID);
        UIManager.CloseUI(147);
    }

    private void OnSelectNPC(object[] vParams)
    {
        // vParams[0] is cast to int and looked up as a role base id. The NPC is selected only if
        // it is currently in the scene.
        int tNpcId = (int)vParams[0];
        Obj_Character npc = ObjManager.Instance.FindObjCharacterInSceneByRoleBaseId(tNpcId);
        if (npc != null)
        {
            ObjManager.Instance.MainPlayer.OnSelectTarget(npc);
        }
    }



    public void HelpBtnOnClick()
    {
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(3345), 
            StrDictionary.GetClientDictionaryString(3344), NGUIText.Alignment.Left);
    }

}
