/*
 * Builds the monthly card welfare page: a scrolling list of daily card rows, a strip of four
 * configured reward items, the player's bound and unbound currency totals, and a header that
 * switches between an activate button, an investment entry and an inactive notice. Awake binds the
 * widgets, picks the purchase description from client config 3450, then runs Init and OnEnable
 * once. After that, Init runs again whenever Event_UpdateYueKaPanel fires while the panel is
 * enabled. Each row's state comes from GetStage, which combines a packed start date from mission
 * data, the server clock and the claim bit field YueKaStage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;

public class YueKaPanel : ComponentBase
{
    /// <summary>
    /// Row states that GetStage returns as ints, which Init uses to order the rows; YueKaTag
    /// declares the same numbering for its own GetStage.
    /// </summary>
    private enum EStageType
    {
        Type_Opened = 1,
        Type_CanOpen = 2,
        Type_NoOpen = 3,
        Type_Miss = 4,
    }
    // 月卡状态
    public GameObject m_CanActiveYueKa;
    public GameObject m_NoActiveYueKa;

    public UILabel m_BindYuanBaoNum;
    public UILabel m_YuanBaoNum;
    public UIGrid m_Grid;
    public UIScrollView m_ScrollView;
    public GameObject m_YueKaTag;
    public GameObject m_YuanBaoInvest;
    public UIItemCtrl m_ItemCtrl;

    public UIGrid m_ItemList;
    private GameObject itemRoot01;
    public GameObject m_YuanBaoBuyDesc;
    public GameObject m_RMBBuyDesc;

    /// <summary>
    /// Minimum player level for the investment entry, checked by IsYuanBaoInvestOpen and
    /// OnClickYuanBaoInvest.
    /// </summary>
    public const int YuanBaoInvestOpen = 100;
    public const int YuanBaoInvestEnd = 100;

    // 缓存购买充值ID
    private int m_rmbId = -1;
    /// <summary>
    /// Item display flags for the reward strip, computed in Awake and passed to each ChangeItem
    /// call in Init.
    /// </summary>
    private int m_BitNum;

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.ItemColorBit);

        List<GameObject> vList = GetAttrList().m_lstGameObj;
        // Widgets are bound by fixed positions in the attribute list, so reordering that list on
        // the prefab changes which field each entry lands in.
        m_CanActiveYueKa = vList[0];
        m_NoActiveYueKa = vList[1];

        m_BindYuanBaoNum = vList[2].GetComponent<UILabel>();
        m_YuanBaoNum = vList[3].GetComponent<UILabel>();
        m_Grid = vList[4].GetComponent<UIGrid>();
        m_ScrollView = vList[5].GetComponent<UIScrollView>();
        m_YueKaTag = vList[6];
        m_YuanBaoInvest = vList[7];

        m_ItemList = vList[9].GetComponent<UIGrid>();

        m_YuanBaoBuyDesc = vList[10];
        m_RMBBuyDesc = vList[11];


        UIEventListener.Get(m_CanActiveYueKa.transform.Find("Bg").gameObject).onClick = this.OnClickKaiTong;
        UIEventListener.Get(m_YuanBaoInvest.transform.Find("Bg").gameObject).onClick = this.OnClickYuanBaoInvest;

        // Created once; Init passes it to NGUITools.HideChildren and GetChild together with the
        // row template, so it must exist before Init runs.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        EffectManager.Instance.CreateEffect((int)EModelID.EModel_UIEffect_Anniu, m_CanActiveYueKa);
        // If config 3450 exists, its Param is cached and also published to
        // PlayerDataPool.YueKaInvertRMBId. Otherwise m_rmbId stays -1, so any value of 0 or less
        // selects the in-game currency description instead of the cash one.
        FB_ClientConfig vConfig = FB_ClientConfigProvider.Instance.GetDataById(3450);
        if (vConfig != null)
        {
            m_rmbId = vConfig.Param;
        }

        GameManager.gameManager.PlayerDataPool.YueKaInvertRMBId = m_rmbId;
        if(m_rmbId > 0)
        {
            m_YuanBaoBuyDesc.SetActive(false);
            m_RMBBuyDesc.SetActive(true);
        }
        else
        {
            m_YuanBaoBuyDesc.SetActive(true);
            m_RMBBuyDesc.SetActive(false);
        }

        // Rows and header are built once here, and the direct OnEnable call clears the red point
        // and registers Init for Event_UpdateYueKaPanel.
        Init();
        OnEnable();

        UIAnimationUtil.Animation_4(m_Grid, m_ScrollView);
    }

    public override void OnEnable()
    {
        // Showing the page counts as seeing it: the flag is cleared and both red point checks are
        // fired again so other indicators recompute. The registration below is paired with the
        // unregister in OnDisable.
        GameManager.gameManager.PlayerDataPool.IsYueKaRedPoint = false;
        CEventManager.Instance.FireEvent(EEventType.Event_CheckChongZhoRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateYueKaPanel, Init);
        UpdateTopInfo();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateYueKaPanel, Init);
    }

    /// <summary>
    /// Rebuilds the rows in three passes over the same table: claimable rows first, not-yet-open
    /// rows next, then opened or missed rows, each group in table order. Example: states Miss,
    /// CanOpen, NoOpen, Opened for IDs 1 to 4 give grid order 2, 3, 1, 4.
    /// </summary>
    public void Init()
    {

        // All current rows are hidden first; the GetChild calls below then supply a row instance
        // for each table entry placed in this rebuild.
        NGUITools.HideChildren(m_Grid, itemRoot01, 0);

        // 可以打开的节点
        {
            List<FB_YueKa> vList = FB_YueKaProvider.Instance.ListData;
            for(int i=0;i< vList.Count;++i)
            {
                FB_YueKa vTab = vList[i];
                if(vTab == null)
                {
                    continue;
                }
                int vState = GetStage(vTab);
                if(vState == (int)EStageType.Type_CanOpen)
                {
                    // 创建一个点
                    GameObject vInst = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_YueKaTag);
                    YueKaTag vCtrl = CheckAndAddComp<YueKaTag>(vInst, true);
                    vCtrl.Init(vTab);
                }
            }
        }
        // 未开启的节点
        {
            List<FB_YueKa> vList = FB_YueKaProvider.Instance.ListData;
            for (int i = 0; i < vList.Count; ++i)
            {
                FB_YueKa vTab = vList[i];
                if (vTab == null)
                {
                    continue;
                }
                int vState = GetStage(vTab);
                if (vState == (int)EStageType.Type_NoOpen)
                {
                    // 创建一个点
                    GameObject vInst = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_YueKaTag);
                    YueKaTag vCtrl = CheckAndAddComp<YueKaTag>(vInst, true);
                    vCtrl.Init(vTab);
                }
            }
        }
        // 剩下的那些
        {
            List<FB_YueKa> vList = FB_YueKaProvider.Instance.ListData;
            for (int i = 0; i < vList.Count; ++i)
            {
                FB_YueKa vTab = vList[i];
                if (vTab == null)
                {
                    continue;
                }
                int vState = GetStage(vTab);
                // Third pass takes whatever the first two skipped, which means Opened and Miss
                // rows.
                if (vState != (int)EStageType.Type_NoOpen && vState != (int)EStageType.Type_CanOpen)
                {
                    // 创建一个点
                    GameObject vInst = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_YueKaTag);
                    YueKaTag vCtrl = CheckAndAddComp<YueKaTag>(vInst, true);
                    vCtrl.Init(vTab);
                }
            }
        }

        // Reposition lays rows out in creation order and ResetPosition scrolls back to the start,
        // so every rebuild returns to the top of the list.
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();

        UpdateTopInfo();

        // Slot i reads config MonthYueKaItemId + i for i from 0 to 3 and fills the i-th child of
        // m_ItemList, so the list needs at least four children. A missing config leaves that slot
        // as it was.
        for(int i=0;i<4;++i)
        {
            FB_ClientConfig vConfig = FB_ClientConfigProvider.Instance.GetDataById((int)EClientConfig.MonthYueKaItemId + i);
            if (vConfig != null)
            {
                CItem vItem = new CItem();
                vItem.ItemId = vConfig.Param;

                UIItemCtrl vCtrl = this.CheckAndAddComp<UIItemCtrl>(m_ItemList.transform.GetChild(i).gameObject, true);
                vCtrl.ChangeItem(vItem, m_BitNum);
                vCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }

        m_ItemList.Reposition();
    }


    /// <summary>
    /// Classifies a row by d, the whole days since the start date. If d is above 30 the row is
    /// NoOpen, and if bit ID of YueKaStage is set it is Opened. Otherwise: d below ID-1 gives
    /// NoOpen, ID 0 gives CanOpen, d equal to ID-1 gives CanOpen, and anything else Miss. Example
    /// with d = 2: ID 3 CanOpen, ID 2 Miss, ID 5 NoOpen. This version accepts d = 30 while
    /// YueKaTag.GetStage stops at 29, so on day 30 the sort and the row display can differ.
    /// </summary>
    public int GetStage(FB_YueKa vCurTab)
    {
        // The start date is packed as (year-2000)*10000 + month*100 + day, so 250315 unpacks below
        // to 15 March 2025. Zero keeps initTime at 1 January of year 1, which makes d far larger
        // than 30.
        int startTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMissionDataId_YueKaStartTime);
        // Multiplying by 10000 turns milliseconds into DateTime ticks of 100 ns, so the server
        // clock is read as milliseconds counted from 1 January of year 1.
        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);

        DateTime initTime = new DateTime(1, 1, 1);
        if (startTime != 0)
        {
            initTime = new DateTime(startTime / 10000 + 2000, startTime / 100 % 100, startTime % 100);
        }
        

        // The int cast truncates TotalDays, so 2.9 elapsed days counts as day 2.
        if ((int)(now - initTime).TotalDays <= 30)
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.YueKaStage, vCurTab.ID))
            {
                int day = (int)(now - initTime).TotalDays;
                if (day >= (vCurTab.ID - 1))
                {
                    if ((int)(now - initTime).TotalDays <= 30)
                    {
                        if (vCurTab.ID == 0 && !BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.YueKaStage, vCurTab.ID))
                        {
                            return (int)EStageType.Type_CanOpen;
                        }
                        else if (vCurTab.ID != 0 && !BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.YueKaStage, vCurTab.ID))
                        {
                            if ((int)(now - initTime).TotalDays == (vCurTab.ID - 1))
                            {
                                return (int)EStageType.Type_CanOpen;
                            }
                        }
                        return (int)EStageType.Type_Miss;
                    }
                }

                return (int)EStageType.Type_NoOpen;
            }
            return (int)EStageType.Type_Opened;
        }
        else
        {
            return (int)EStageType.Type_NoOpen;
        }

    }


    public void GoToList(int nIndex)
    {
        // Scrolls so that row nIndex is at the top. The scroll view moves down nIndex cells and
        // the panel's clip offset shifts up by the same amount, keeping the visible window on the
        // content. With cellHeight 120 and nIndex 3, position y becomes 360 and clip offset y
        // becomes -360.
        if (nIndex < 0)
        {
            nIndex = 0;
        }
        m_ScrollView.transform.localPosition = new Vector3(0, nIndex * m_Grid.cellHeight, 0);
        m_ScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -nIndex * m_Grid.cellHeight);
    }



    /// <summary>
    /// 更新界面
    /// </summary>
    public void UpdatePanel()
    {
        // Refreshes the existing rows in place through the parameterless YueKaTag.Init, which
        // reuses each row's stored table entry. Rows keep their current order even if their state
        // group has changed.
        for (int i = 0; i < m_Grid.GetChildList().Count; i++)
        {
            YueKaTag vTag = CheckAndAddComp<YueKaTag>(m_Grid.GetChild(i).gameObject, true);
            vTag.Init();
        }
        UpdateTopInfo();
    }

    /// <summary>
    /// 更新toppanel
    /// </summary>
    public void UpdateTopInfo()
    {
        m_BindYuanBaoNum.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao().ToString();
        m_YuanBaoNum.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao().ToString();

        int startTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMissionDataId_YueKaStartTime);
        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);

        DateTime initTime = new DateTime(1, 1, 1);
        if (startTime != 0)
        {
            initTime = new DateTime(startTime / 10000 + 2000, startTime / 100 % 100, startTime % 100);
        }
        // d above 29 covers both a card past 30 days and a missing start date, where the year-1
        // default makes d huge; either way the activate button shows. For days 0 to 29 the header
        // shows the investment entry when it is available, and the inactive notice otherwise.
        if ((int)(now - initTime).TotalDays > 29)
        {
            m_CanActiveYueKa.SetActive(true);
            m_NoActiveYueKa.SetActive(false);
            m_YuanBaoInvest.SetActive(false);
        }
        else
        {
            m_CanActiveYueKa.SetActive(false);
            if (IsYuanBaoInvestOpen())
            {
                m_YuanBaoInvest.SetActive(true);
                m_NoActiveYueKa.SetActive(false);
            }
            else
            {
                m_YuanBaoInvest.SetActive(false);
                m_NoActiveYueKa.SetActive(true);
            }
        }
        
    }

    /// <summary>
    /// 投资计划是否开放
    /// </summary>
    /// <returns></returns>
    public bool IsYuanBaoInvestOpen()
    {
        
        // Returns false below YuanBaoInvestOpen, or when the activity type in mission data is the
        // limited type. Otherwise the answer comes from IsCanYuanBaoInvest.
        int vLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        if (vLevel < YueKaPanel.YuanBaoInvestOpen)
        {
            return false;
        }

        bool vCanYuanBaoInvest = IsCanYuanBaoInvest();

        if (vLevel >= YueKaPanel.YuanBaoInvestOpen)
        {
            var nActivityType = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EmissionDataId_YuanBaoInvestType);
            if (nActivityType == (int)EYuanBaoInvestType.EYuanBaoInvestType_Limit)
            {
                return false;
            }
            return vCanYuanBaoInvest;
        }
        else
        {
            var nActivityType = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EmissionDataId_YuanBaoInvestType);
            if (nActivityType != (int)EYuanBaoInvestType.EYuanBaoInvestType_Limit)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Reports whether any tier of the current activity is still unclaimed. Table IDs are type*100
    /// + tier, so with activity type 2 the row 205 checks bit 5 of the claim field. With no type
    /// row it returns true; with no rows of that type, or all of their bits set, it returns false.
    /// </summary>
    public bool IsCanYuanBaoInvest()
    {
        var nActivityType = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EmissionDataId_YuanBaoInvestType);
        FB_SYHYuanBaoInvestType vType = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(nActivityType);
        if (vType == null) return true;

        List<FB_SYHYuanBaoInvest> vList = FB_SYHYuanBaoInvestProvider.Instance.ListData;
        for (int i = 0; i < vList.Count; ++i)
        {
            if (vList[i].ID / 100 != nActivityType)
            {
                continue;
            }

            // 检查条件
            int nVipLevel = vList[i].ID % 100;
            if (GetYuanBaoInvest(nVipLevel))
            {
                return true;
            }
        }
        return false;
    }

    public void OnClickYuanBaoInvest(GameObject vObj)
    {
        // Applies the same level and remaining-tier checks as the header, showing a tip when
        // either fails. If the investment panel is not open it is shown, and once loaded this
        // panel is added to the cached UI list. If it already exists, only Event_OpenYuanBaoTouZi
        // is fired.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < YueKaPanel.YuanBaoInvestOpen)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDataManager.TABBTN);
            MessageTipManager.ShowTips((int)ETipStrID.ETipStrID_YUANBAOINVEST_LOW_LEVEL);
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= YueKaPanel.YuanBaoInvestOpen)
        {
            if (!IsCanYuanBaoInvest())
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDataManager.TABBTN);
                MessageTipManager.ShowTips((int)ETipStrID.ErrorID_YUANBAO_INVEST_END);
                return;
            }
        }


        if (UIManager.GetUIByUIInfo((int)UIInfo.YuanBaoTouZiPanel) == null)
        {
            UIManager.ShowUI((int)UIInfo.YuanBaoTouZiPanel, (vSync, vParam) =>
            {
                UIManager.AddCacheUIInfo((int)UIInfo.YueKaPanel);
            });
        }
        else
        {
            CEventManager.Instance.FireEvent<GameObject>(EEventType.Event_OpenYuanBaoTouZi, null);
        }

    }

    public bool GetYuanBaoInvest(int Index)
    {
        // A 0 at bit Index means that tier is still available: data 0b101 gives true for tier 1
        // and false for tiers 0 and 2.
        int IntData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.EMissionDataId_YuanBaoInvest);
        if(((IntData >> (Index)) & 1) == 0)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// 开通月卡
    /// </summary>
    public void OnClickKaiTong(GameObject vObj)
    {
        // Activation is not requested here; this asks the server to show the second-level password
        // check with the Activate_Yue_Ka type.
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDataManager.TABBTN);
        CG_Level2PwdShow vMsg = new CG_Level2PwdShow();
        vMsg.type = (int)ECheckSafetyPwdType.Activate_Yue_Ka;
        NetworkSystem.Instance.SendMessage(vMsg);
    }

    private void OnClickOk(System.Object param)
    {
        // Sends the monthly card request with AskType 1, the same request YueKaTag sends after its
        // confirm box.
        CG_YueKa_Ask vMsg = new CG_YueKa_Ask();
        vMsg.AskType = 1;
        NetworkSystem.Instance.SendMessage(vMsg);
    }
}
