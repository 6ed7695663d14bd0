/*
 * Drives the eternal-treasure activity panel. It fills a left list of targets from
 * FB_EternalTreasureProvider and a right list of the rewards for the player's current level from
 * FB_EternalTreasureRewardProvider, and shows the accumulated score from mission data. Awake binds
 * widgets by index, creates the two item roots, sets up the double panel and then calls OnEnable,
 * which registers the two treasure events and builds both panels. Either event rebuilds only the
 * right panel. Reward lists are borrowed from a shared pool and handed back through
 * RecycleEternalTrLst, and the static IsCanReward and isLingQu let other code test the current
 * level's rewards without an instance.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 永恒宝藏活动前端UI逻辑
/// </summary>
public class EternalTreasureUILogic : ComponentBase
{
    public override void Awake()
    {
        // The suffix is appended to the score label in InitPanel, so it must be loaded before the
        // OnEnable call at the end of Awake.
        m_Mei = StrDictionary.GetClientDictionaryString(2003273);

        // InitAttr must run before InitDoublePanel, which uses m_DoublePanel, m_Tex2 and m_Tex3.
        InitAttr();

        // itemRoot01 is passed with the reward grid and itemRoot02 with the target grid to every
        // HideChildren and GetChild call.
        if (itemRoot01 == null)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);

        if (itemRoot02 == null)
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);

        InitDoublePanel();

        // Calling OnEnable here registers the events and builds the panels as soon as the widgets
        // are bound.
        OnEnable();
    }

    private void InitAttr()
    {
        // Each binding depends on the order of entries in the attribute list; reordering that list
        // breaks every index below.
        AttributeList attr = GetAttrList();
        m_TargetList = attr.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_TargetGrid = attr.m_lstGameObj[1].GetComponent<UIGrid>();
        m_TargetObj = attr.m_lstGameObj[2];
        m_RewardList = attr.m_lstGameObj[3].GetComponent<UIScrollView>();
        m_RewardGrid = attr.m_lstGameObj[4].GetComponent<UIGrid>();
        m_RewardObj = attr.m_lstGameObj[5];
        m_MoneyNum = attr.m_lstGameObj[6].GetComponent<UILabel>();
        m_Tex2 = attr.m_lstGameObj[7];
        m_Tex3 = attr.m_lstGameObj[8];
        m_DoublePanel = attr.m_lstGameObj[9];
        m_DoubleBtnEffect = attr.m_lstGameObj[10];

        m_DoubleBtn = attr.m_lstUIButton[0];
        // Button 0 is the same button stored in m_DoubleBtn, whose enabled state InitRightTopPanel
        // sets.
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickDoubleReward));
    }

    private void InitDoublePanel()
    {
        FB_ClientConfig config = FB_ClientConfigProvider.Instance.GetDataById(7001);
        // Without config 7001, the double panel and the two texts keep their prefab state.
        if (config == null)
        {
            return;
        }

        // A Param of -1 hides the panel. Any other value shows it and shifts m_Tex2 up by 10 and
        // m_Tex3 up by 20 local units, added to the current position.
        if (config.Param == -1)
        {
            m_DoublePanel.SetActive(false);
            return;
        }

        m_DoublePanel.SetActive(true);
        m_Tex2.transform.localPosition += new Vector3(0, 10, 0);
        m_Tex3.transform.localPosition += new Vector3(0, 20, 0);
    }

    public override void OnEnable()
    {
        // Both events only rebuild the right panel; the target list and the score label change
        // only when InitPanel runs again.
        CEventManager.Instance.RegisterEvent(EEventType.Event_EChangeTreasure, UpdateShopInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_EDoubleTreasure, UpdateShopInfo);

        InitPanel();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_EChangeTreasure, UpdateShopInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_EDoubleTreasure, UpdateShopInfo);
    }

    public override void OnDestroy()
    {
        // Unregisters the same two handlers through OnDisable.
        OnDisable();
    }

    public void InitPanel()
    {
        RefreshTargetList();

        /// 右面板填充
        InitRightPanel();

        /// 活动红利
        m_MoneyNum.text = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_DataID_YongHengBaoZangWingDiamonds) + m_Mei;
    }

    public void InitRightPanel()
    {
        /// 充值的标签是否填充了
        InitRightTopPanel();

        // Hides the reward items from the previous build before the list is refilled.
        NGUITools.HideChildren(m_RewardGrid, itemRoot01, 0);

        /// 所有的奖励物品
        var lstReward = GetRewardList(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_DataID_YongHengBaoZangWingLevel));

        /// 已领取的
        for (int i = 0; i < lstReward.Count; i++)
        {
            // Two passes put every reward with a true record ahead of the rest, keeping config
            // order within each group. With values A=2, B=0, C=1 and no double flag, the order is
            // B, A, C.
            FB_EternalTreasureReward reward = lstReward[i];
            if (GetTreasureRecord(reward.FlagId) == true)
            {
                GameObject go = NGUITools.GetChild(m_RewardGrid.gameObject, itemRoot01, m_RewardObj);
                TreasureRewardLogic logic = this.CheckAndAddComp<TreasureRewardLogic>(go);
                logic.InitReward(reward);
            }
        }

        /// 未领取的
        for (int i = 0; i < lstReward.Count; i++)
        {
            FB_EternalTreasureReward reward = lstReward[i];
            if (GetTreasureRecord(reward.FlagId) == false)
            {
                GameObject go = NGUITools.GetChild(m_RewardGrid.gameObject, itemRoot01, m_RewardObj);
                TreasureRewardLogic logic = this.CheckAndAddComp<TreasureRewardLogic>(go);
                logic.InitReward(reward);
            }
        }

        // The pooled list goes back here, so lstReward must not be touched after this call.
        RecycleEternalTrLst(lstReward);

        m_RewardGrid.Reposition();
        m_RewardList.ResetPosition();
    }

    public void InitRightTopPanel()
    {
        // The cached flag is read by GetTreasureRecord, which is why InitRightPanel calls this
        // method first. Once the flag is set, the button is disabled and its effect is hidden.
        bDoubleReward = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.Mission_Falg_EternalTreasureDuble);
        m_DoubleBtn.isEnabled = !bDoubleReward;
        m_DoubleBtnEffect.SetActive(!bDoubleReward);
    }
    
    public void UpdateShopInfo()
    {
        InitRightPanel();
    }

    public static bool IsCanReward()
    {
        /// 获取当前等级
        int nLevel = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_DataID_YongHengBaoZangWingLevel);

        /// 所有的奖励物品
        bool bHas = false;
        var lstReward = GetRewardList(nLevel);
        for (int i = 0; i < lstReward.Count; i++)
        {
            // Stops at the first reward that passes isLingQu; an empty level list yields false.
            if (isLingQu(lstReward[i]))
            {
                bHas = true;
                break;
            }
        }

        // The list is recycled whether or not a match was found.
        RecycleEternalTrLst(lstReward);

        return bHas;
    }

    public static bool isLingQu(FB_EternalTreasureReward vInfo)
    {
        int curNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_DataID_YongHengBaoZangWingDiamonds);
        /// 升级的全返
        bool bDouble = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.Mission_Falg_EternalTreasureDuble);
        // The reward's FlagId is used directly as a mission data id. Only values 0 and 1 can pass,
        // a 1 needs the double flag, and then the score must reach ScoreLimit. With score 500 and
        // limit 300: value 1 without the double flag gives false, and with it gives true; value 2
        // always gives false.
        int yinYanNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vInfo.FlagId);
        if (yinYanNum == 0 || yinYanNum == 1)
        {
            if (!bDouble && yinYanNum == 1)
            {
                return false;
            }
            if (curNum < vInfo.ScoreLimit)
                return false;
            else
                return true;
        }
        else
            return false;
    }


    private bool GetTreasureRecord(int Index)
    {
        // This is true for value 0, or for value 1 when bDoubleReward is set. Unlike isLingQu, it
        // ignores the score.
        int curNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)Index);
        return curNum == 0 || (bDoubleReward && curNum == 1);
    }

    public void RefreshTargetList()
    {
        // Hides the target items from the previous build before the list is refilled.
        NGUITools.HideChildren(m_TargetGrid, itemRoot02, 0);

        var lstTarget = GetTargetList();
        for (int i = 0; i < lstTarget.Count; i++)
        {
            // Targets whose mission value is still below Parm are placed first, and met ones
            // follow. With Parm 5, value 3 lands in the first pass and value 5 in the second.
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)lstTarget[i].MDID) < lstTarget[i].Parm)
            {
                GameObject go = NGUITools.GetChild(m_TargetGrid.gameObject, itemRoot02, m_TargetObj);
                TargetItemLogic logic = this.CheckAndAddComp<TargetItemLogic>(go);
                logic.InitItem(lstTarget[i]);
            }
        }

        for (int i = 0; i < lstTarget.Count; i++)
        {
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)lstTarget[i].MDID) >= lstTarget[i].Parm)
            {
                GameObject go = NGUITools.GetChild(m_TargetGrid.gameObject, itemRoot02, m_TargetObj);
                TargetItemLogic logic = this.CheckAndAddComp<TargetItemLogic>(go);
                logic.InitItem(lstTarget[i]);
            }
        }
        
        m_TargetGrid.Reposition();
        m_TargetList.ResetPosition();

        // Zeroing the scroll view position and the panel clip offset after ResetPosition puts the
        // list back at its start.
        m_TargetList.transform.localPosition = new Vector3(0, 0, 0);
        m_TargetList.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
    }

    private List<FB_EternalTreasure> GetTargetList()
    {
        // Builds a fresh unpooled copy on each call, unlike GetRewardList.
        var log = new List<FB_EternalTreasure>();
        var lstTarget = FB_EternalTreasureProvider.Instance.ListData;
        for (var i = 0; i < lstTarget.Count; ++i)
        {
            FB_EternalTreasure target = lstTarget[i];
            log.Add(target);
        }

        return log;
    }

    public static void RecycleEternalTrLst(List<FB_EternalTreasureReward> lst)
    {
        // After this call the caller must not keep or reuse the list.
        MyListPool<FB_EternalTreasureReward>.Recycle(lst);
    }

    public static List<FB_EternalTreasureReward> GetRewardList(int nLevel)
    {
        // Borrows a pooled list that the caller owns until it passes the list to
        // RecycleEternalTrLst. Only rows whose Level equals nLevel exactly are added, and the list
        // is empty when none match.
        var lst = MyListPool<FB_EternalTreasureReward>.Get();
        var lstTarget = FB_EternalTreasureRewardProvider.Instance.ListData;
        for (var i = 0; i < lstTarget.Count; ++i)
        {
            FB_EternalTreasureReward target = lstTarget[i];
            if (target.Level == nLevel)
            {
                lst.Add(target);
            }
        }

        return lst;
    }

    private void OnClickDoubleReward()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // OnOkClick runs only when the player confirms the box.
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(2040466), null, OnOkClick);
    }

    private void OnOkClick()
    {
        FB_ClientConfig config = FB_ClientConfigProvider.Instance.GetDataById(7002);
        // The cost comes from config 7002's Param and falls back to 150 when that config is
        // missing.
        int cast_state_ = 150;

        if (config != null)
        {
            cast_state_ = config.Param;
        }

        // A money-type-1 balance below the cost opens UI 281 and sends no request.
        var dYuanBaoNum = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(1);
        if (dYuanBaoNum < cast_state_)
        {
            UIManager.ShowUI(281);
            return;
        }

        /// 发送双倍领取的消息
        CG_DoubleTreasure_Ask vRefresh = new CG_DoubleTreasure_Ask();
        // The panel is not changed here; it refreshes when the registered events fire.
        NetworkSystem.Instance.SendMessage(vRefresh);
    }

    private UIScrollView m_TargetList;
    private UIGrid m_TargetGrid;
    private GameObject m_TargetObj;

    private UIScrollView m_RewardList;
    private UIGrid m_RewardGrid;
    private GameObject m_RewardObj;

    private UILabel m_MoneyNum;

    private GameObject itemRoot01;
    private GameObject itemRoot02;

    private UIButton m_DoubleBtn;
    /// <summary>
    /// Cached copy of the double-reward mission flag, set in InitRightTopPanel.
    /// </summary>
    private bool bDoubleReward;
    private GameObject m_Tex2;
    private GameObject m_Tex3;

    private GameObject m_DoublePanel;
    private GameObject m_DoubleBtnEffect;

    private string m_Mei;
}
