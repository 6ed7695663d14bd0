/*
 * Shows a three-place spending-rank activity: a countdown to one day before ActivityRankEnd, the
 * player's own amount from mission data, the names in the top three slots and each slot's reward
 * items. Awake fills the fields from the inspector lists first, then runs OnEnable for the
 * countdown and rank names, builds the reward grids once and starts an update timer; Update keeps
 * calling CountDown. When the countdown passes its end, CountDown sets isOutOfDate and redraws the
 * ranks, which lets the first slot's name appear to everyone. Clicking a slot either opens a UI
 * for the player's own entry or asks the server for another player's info.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Shark;
public class CostRankActivityLogic : ComponentBase
{
    /// <summary>
    /// True when bit Index of the EMDI_GiftDouBaoTask value is clear. For a value of 5 (binary
    /// 101), Index 1 gives true and Index 0 gives false.
    /// </summary>
    public bool GetTreasureRecord(int Index)
    {
        if (((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_GiftDouBaoTask)) & ((int)(1 << Index))) == 0)
        {
            return true;
        }
        return false;
    }
    private UILabel[] m_UserName;
    private UILabel m_TimeLable;
    private UILabel m_Cost;
    /// <summary>
    /// Subtracted from ActivityRankEnd in CountDown, so the countdown ends one day before that
    /// time.
    /// </summary>
    private TimeSpan m_OneDayTimeSpan = new TimeSpan(24, 0, 0);
    /// <summary>
    /// Seconds component last drawn; -1 forces the first draw.
    /// </summary>
    private int nTime1 = -1;
    private GameObject[] m_Info;
    private UIGrid[] m_ItemGrid;
    private GameObject m_ItemObj;
    /// <summary>
    /// Set once the countdown has passed; it stops all further countdown work and unlocks the first
    /// slot's name in InitRank.
    /// </summary>
    private bool isOutOfDate;

    void InitInspector()
    {
        // Reads fixed positions: game objects 0-2 fill m_Info, 3-5 m_ItemGrid and 6 m_ItemObj;
        // labels 0-2 fill m_UserName, 3 m_TimeLable and 4 m_Cost. The lists must hold at least
        // seven and five entries in this order.
        AttributeList mAtrList = transform.GetComponent<AttributeList>();
        m_Info = new GameObject[3];
        m_ItemGrid = new UIGrid[3];
        m_UserName = new UILabel[3];
        List<GameObject> ilist = mAtrList.m_lstGameObj;
        m_Info[0] = ilist[0];
        m_Info[1] = ilist[1];
        m_Info[2] = ilist[2];
        m_ItemGrid[0] = ilist[3].GetComponent<UIGrid>();
        m_ItemGrid[1] = ilist[4].GetComponent<UIGrid>();
        m_ItemGrid[2] = ilist[5].GetComponent<UIGrid>();
        m_ItemObj = ilist[6];
        List<UILabel> llist = mAtrList.m_lstLabel;
        m_UserName[0] = llist[0];
        m_UserName[1] = llist[1];
        m_UserName[2] = llist[2];
        m_TimeLable = llist[3];
        m_Cost = llist[4];
    }

    public override void Awake()
    {
        // InitInspector must run first, since every later call reads the fields it fills.
        InitInspector();
        // OnEnable is called directly here, so the countdown and rank names are drawn during Awake
        // as well as on each later enable.
        OnEnable();
        InitGift();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }
    public override void OnEnable()
    {
        CountDown();
        InitRank();
    }
    public override void Update()
    {
        CountDown();
    }
    public void CountDown()
    {
        System.DateTime dtTimeEnd = GameManager.gameManager.ServerCfg.ActivityRankEnd - m_OneDayTimeSpan;
        // CurServerTime times 10000 becomes DateTime ticks of 100 ns, so it is read as
        // milliseconds since DateTime's zero point.
        System.DateTime serverTime = new System.DateTime(ServerTimeHelper.CurServerTime * 10000);

        if (!isOutOfDate)
        {
            if (serverTime < dtTimeEnd)
            {
                TimeSpan sp = dtTimeEnd - serverTime;

                // The label is rebuilt only when the seconds component changes, even though only
                // days, hours or minutes are shown, so repeated calls within the same second do no
                // string work.
                if (nTime1 != sp.Seconds)
                {
                    nTime1 = sp.Seconds;

                    System.Text.StringBuilder sb = MyStrBuilder.Get();
                    // Shows the two largest units: 1 day 3 h 20 min gives "1" Day "3" Hour, 2 h 5
                    // min gives "2" Hour "5" Minute, and 45 min gives only "45" Minute.
                    if (sp.Days != 0)
                    {
                        sb.Append(sp.Days); sb.Append(Utils.Day);
                        sb.Append(sp.Hours); sb.Append(Utils.Hour);
                    }
                    else if (sp.Hours != 0)
                    {
                        sb.Append(sp.Hours); sb.Append(Utils.Hour);
                        sb.Append(sp.Minutes); sb.Append(Utils.Minute);
                    }
                    else
                    {
                        sb.Append(sp.Minutes); sb.Append(Utils.Minute);
                    }

                    string sb_new = sb.ToString();
                    MyStrBuilder.Recycle(sb);
                    m_TimeLable.text = sb_new;
                }
            }
            else
            {
                isOutOfDate = true;
                m_TimeLable.text = StrDictionary.GetClientDictionaryString(1671001);
                // Redraws the names so slot 0, now that isOutOfDate is true, shows its owner's
                // name.
                InitRank();
            }
        }
    }
    public void Rank1(GameObject vItem)
    {
        RankBtnOnClick(0, vItem);
    }
    public void Rank2(GameObject vItem)
    {
        RankBtnOnClick(1, vItem);
    }
    public void Rank3(GameObject vItem)
    {
        RankBtnOnClick(2, vItem);
    }
    /// <summary>
    /// Index must be 0 to 2 to fit m_Info. Slot 0 reacts only for its own owner; clicking one's own
    /// entry opens UI 77 instead of a request. For another player it sends CG_CheckOtherPlayerInfo
    /// with that GUID and stores the slot's local position in ChatUrlPosition.
    /// </summary>
    public void RankBtnOnClick(int Index, GameObject Rank)
    {
        SMDRankActPlayerData mData = GameManager.gameManager.PlayerDataPool.GetActRankData(Index);
        if (mData == null)
            return;
        if (Index == 0 && Singleton<ObjManager>.Instance.MainPlayer.GUID != mData.UserGuid)
            return;
        if (Singleton<ObjManager>.Instance.MainPlayer.GUID == mData.UserGuid)
        {
            UIManager.ShowUI(77);
            return;
        }
        CG_CheckOtherPlayerInfo viewOtherInfo = new CG_CheckOtherPlayerInfo();
        viewOtherInfo.Guid = mData.UserGuid;
        NetworkSystem.Instance.SendMessage(viewOtherInfo);
        Vector3 pos = m_Info[Index].transform.localPosition;
        GameManager.gameManager.PlayerDataPool.ChatUrlPosition = pos;
    }
    public void InitRank()
    {
        // m_Cost shows the raw EMDI_ActRankRechargeCost value.
        int Value = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ActRankRechargeCost);
        m_Cost.text = Value.ToString();
        for (int i = 0; i < 3; i++)
        {
            SMDRankActPlayerData mData = GameManager.gameManager.PlayerDataPool.GetActRankData(i);
            if (mData == null)
            {
                // An empty slot shows dictionary string 1671033.
                m_UserName[i].text = StrDictionary.GetClientDictionaryString(1671033);
            }
            else
            {
                if (Singleton<ObjManager>.Instance.MainPlayer.GUID == mData.UserGuid)
                {
                    // The main player's own name gets an NGUI color tag in front, written back
                    // into mData.UserName.
                    System.Text.StringBuilder sb = MyStrBuilder.Get(); sb.Append("[5fffb9]"); sb.Append(mData.UserName);
                    string str = sb.ToString(); MyStrBuilder.Recycle(sb);
                    mData.UserName = str;
                }
                if (mData != null)
                {
                    // Slots 1 and 2 always show the name; slot 0 shows it only to its owner or
                    // after the activity ends, and dictionary string 1671034 otherwise.
                    if (i != 0)
                    {
                        m_UserName[i].text = mData.UserName;
                    }
                    else if (Singleton<ObjManager>.Instance.MainPlayer.GUID == mData.UserGuid || isOutOfDate)
                        m_UserName[i].text = mData.UserName;
                    else
                        m_UserName[i].text = StrDictionary.GetClientDictionaryString(1671034);
                }
                else
                {
                    m_UserName[i].text = StrDictionary.GetClientDictionaryString(1671033);
                }
            }
        }
    }
    public void InitGift()
    {
        ServerConfig serverConfig = GameManager.gameManager.ServerCfg;
        FB_SYHXianYuShengHuiBase vBase = FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(4);
        // MenPai is mapped to a zero-based index: 30 gives 2, 10 gives 0.
        int MenPaiId = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1;
        if (vBase == null)
            return;
        int WorldLvl = serverConfig.ActivityRankWorldLvl;
        List<FB_SYHXianYuShengHuiAward> Awards = GetAwardList();

        for (int i = 0; i < 3; i++)
        {
            FB_SYHXianYuShengHuiAward re = null;
            // Among rows with XianYuId 4 and Parm equal to the slot number 1-3, keeps the last one
            // reached before the first whose LevelLimit exceeds the world level. With matching
            // LevelLimits 0, 50, 100 and WorldLvl 70, the 50 row is used.
            for (int j = 0; j < Awards.Count; j++)
            {
                if (Awards[j].XianYuId == 4 && Awards[j].Parm == (i + 1))
                {
                    if (WorldLvl < Awards[j].LevelLimit)
                        break;
                    re = Awards[j];
                }
            }
            if (re != null)
            {
                FB_SYHBonusByStage mBase = FB_SYHBonusByStageProvider.Instance.GetDataById(re.AwardIdex);
                if (mBase != null)
                {
                    // The class-specific reward comes first, counted by MenPaiNum, and only when
                    // its id is positive.
                    if (mBase.GetMenPaiAwardList(MenPaiId) > 0)
                    {
                        GameObject ChildItem = NGUITools.AddChild(m_ItemGrid[i].gameObject, m_ItemObj);
                        UIItemCtrl Ctrl = CheckAndAddComp<UIItemCtrl>(ChildItem);

                        Games.Item.CItem item = new Games.Item.CItem();
                        item.ItemShowGetPath = false;
                        item.ItemId = mBase.GetMenPaiAwardList(MenPaiId);
                        item.ItemCount = (int)mBase.MenPaiNum;
                        Ctrl.ChangeItem(item);
                        Ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    }

                    m_ItemGrid[i].Reposition();

                    // Then each positive id of the common item list is added with its matching
                    // count; every added child is a clone of m_ItemObj under the slot's grid.
                    for (int k = 0; k < mBase.ItemIDListLength; k++)
                    {
                        if (mBase.GetItemIDList(k) > 0)
                        {
                            GameObject ChildItem = NGUITools.AddChild(m_ItemGrid[i].gameObject, m_ItemObj);
                            UIItemCtrl Ctrl = CheckAndAddComp<UIItemCtrl>(ChildItem);

                            Games.Item.CItem item = new Games.Item.CItem();
                            item.ItemShowGetPath = false;
                            item.ItemId = mBase.GetItemIDList(k);
                            item.ItemCount = mBase.GetItemNumList(k);
                            Ctrl.ChangeItem(item);
                            Ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                        }

                        m_ItemGrid[i].Reposition();
                    }
                }
            }
        }
    }

    List<FB_SYHXianYuShengHuiAward> GetAwardList()
    {
        List<FB_SYHXianYuShengHuiAward> mList = new List<FB_SYHXianYuShengHuiAward>();
        List<FB_SYHXianYuShengHuiAward> mListData = FB_SYHXianYuShengHuiAwardProvider.Instance.ListData;
        for (int i = 0; i < mListData.Count; i++)
        {
            FB_SYHXianYuShengHuiAward mData = mListData[i];
            mList.Add(mData);
        }
        return mList;
    }
}
